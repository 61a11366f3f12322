using UnityEngine;

/// <summary>
/// Holds this door shut while enabled: its OpenableDoor stays off until the coffin scene
/// disables this and hands the door to its LockedDoor1.
/// </summary>
[System.Serializable]
public class ThisDoor : MonoBehaviour
{
	public virtual void Update()
	{
		OpenableDoor door = (OpenableDoor)GetComponent(typeof(OpenableDoor));
		if (door != null && door.enabled)
		{
			door.enabled = false;
		}
	}
}
