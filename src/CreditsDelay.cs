/*
 * Waits 0.4 seconds after start, then loads the credits_from_menu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CreditsDelay : MonoBehaviour
{
    public virtual void Start()
	{
		StartCoroutine(Delay());
	}
    public virtual void Update()
	{
	}
    public virtual IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel("credits_from_menu");
	}
}
