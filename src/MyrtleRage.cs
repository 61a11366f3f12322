using UnityEngine;

/// <summary>
/// Her rage in the final chase: once scream is set she screams, once.
/// </summary>
public class MyrtleRage : MonoBehaviour
{
	public bool scream;
	public AudioClip rageScream;

	void Update()
	{
		if (scream)
		{
			scream = false;
			GetComponent<AudioSource>().PlayOneShot(rageScream);
		}
	}
}
