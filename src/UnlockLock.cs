using UnityEngine;

/// <summary>
/// The lock picks the player holds in the current scene; the chase's end resets them.
/// </summary>
public class UnlockLock : MonoBehaviour
{
	public static int currentLockPicks;
}
