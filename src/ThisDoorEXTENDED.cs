using UnityEngine;

/// <summary>
/// Holds this door shut while enabled: its OpenableDoorEXTENDED stays off until the coffin scene
/// disables this and hands the door to its LockedDoor1EXTENDED.
/// </summary>
[System.Serializable]
public class ThisDoorEXTENDED : MonoBehaviour
{
	public virtual void Update()
	{
		OpenableDoorEXTENDED door = (OpenableDoorEXTENDED)GetComponent(typeof(OpenableDoorEXTENDED));
		if (door != null && door.enabled)
		{
			door.enabled = false;
		}
	}
}
