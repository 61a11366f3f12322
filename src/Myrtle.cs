using UnityEngine;
using System.Collections;

/// <summary>
/// The ghost's own script. At her first appearance she stands and faces the player; screamTime
/// plays her scream once; setting speakTime plays her words at once, as the coffin chase sets it
/// after this script is off; while paused her voice holds.
/// </summary>
[System.Serializable]
public class Myrtle : MonoBehaviour
{
	public bool firstAppearance;
	public bool screamTime;
	public bool speakTime { set { if (value) ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(speakSound); } }
	public bool paused;
	public GameObject player;
	public AudioClip screamSound;
	public AudioClip speakSound;
	private bool wasPaused;

	public virtual void Update()
	{
		if (firstAppearance)
		{
			transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));
			((Animation)GetComponent(typeof(Animation))).CrossFade("idle");
		}
		if (screamTime)
		{
			screamTime = false;
			((Animation)GetComponent(typeof(Animation))).Play("scream");
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(screamSound);
		}
		if (paused != wasPaused)
		{
			wasPaused = paused;
			if (paused)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).Pause();
			}
			else
			{
				((AudioSource)GetComponent(typeof(AudioSource))).UnPause();
			}
		}
	}
}
