using UnityEngine;

/// <summary>
/// The passage out of the morgue. Once the morgue note has been read (canClick), a click or A
/// while the "Sight" collider is on it takes the player through to destination.
/// </summary>
[System.Serializable]
public class MorgueEnter : MonoBehaviour
{
	public bool canClick;
	public GameObject player;
	public Transform destination;
	private bool enter;

	public virtual void Update()
	{
		if (canClick && enter && (Input.GetMouseButtonDown(0) || Input.GetButtonDown("360_AButton")) && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
		{
			canClick = false;
			player.transform.position = destination.position;
			player.transform.rotation = destination.rotation;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Sight"))
		{
			enter = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Sight"))
		{
			enter = false;
		}
	}
}
