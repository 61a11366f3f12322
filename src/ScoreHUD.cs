using UnityEngine;

/// <summary>
/// Shows the score, rounded from rawScore, on this object's GUIText.
/// </summary>
public class ScoreHUD : MonoBehaviour
{
	public float rawScore;

	void Update()
	{
		GetComponent<GUIText>().text = "Score: " + Mathf.RoundToInt(rawScore);
	}
}
