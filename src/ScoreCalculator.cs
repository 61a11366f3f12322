using UnityEngine;

/// <summary>
/// On the player: distance is kept to the chaser each frame. While beingChased, staying within
/// closeDist of him adds close-call points to the score on the main camera's SeeMyrtleEXTENDED,
/// at the rate SeeMyrtle gives for being near.
/// </summary>
public class ScoreCalculator : MonoBehaviour
{
	public Transform chaser;
	public float distance;
	public bool beingChased;
	public float closeDist = 3;

	void Update()
	{
		distance = Vector3.Distance(transform.position, chaser.position);
		if (beingChased && distance <= closeDist && Camera.main.GetComponent<SeeMyrtleEXTENDED>() != null)
		{
			Camera.main.GetComponent<SeeMyrtleEXTENDED>().closeFloat += 20 * Time.deltaTime;
		}
	}
}
