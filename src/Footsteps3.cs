using UnityEngine;
using System.Collections;

/// <summary>
/// Step sounds by floor, for the camera: carpet or hard floor clips while the player moves, the
/// gap shrinking with speed as in Footsteps1. VRoomTrigger switches the floor.
/// </summary>
[System.Serializable]
public class Footsteps3 : MonoBehaviour
{
	public GameObject player;
	public AudioClip[] carpetSounds;
	public AudioClip[] hardFloorSounds;
	public bool onCarpet = true;
	public bool onHardFloor;
	public float minInterval = 0.46f;
	public float maxVelocity = 7.8f;
	public float bias = 20f;

	public virtual IEnumerator Start()
	{
		CharacterController controller = (CharacterController)player.GetComponent(typeof(CharacterController));
		while (true)
		{
			float speed = controller.velocity.magnitude;
			AudioClip[] sounds = onHardFloor ? hardFloorSounds : (onCarpet ? carpetSounds : null);
			if (speed > 0f && sounds != null && sounds.Length > 0)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).clip = sounds[Random.Range(0, sounds.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).Play();
				yield return new WaitForSeconds(minInterval * (maxVelocity + bias) / (speed + bias));
			}
			else
			{
				yield return null;
			}
		}
	}
}
