using UnityEngine;

/// <summary>
/// Carries the story's easter egg flags from scene to scene: it survives level loads.
/// </summary>
[System.Serializable]
public class TransferEasterEggs : MonoBehaviour
{
	public bool alreadyReadSecretBulletin;
	public bool alreadyTriggeredDevinLaugh;

	public virtual void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
}
