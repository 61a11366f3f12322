/*
 * Ends a chase by freezing the player's look, camera bob, movement, pausing and audio. After a
 * pause it plays panting, frees the cursor and marks the prompt's barrier as collided.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SullivanFirstChaseEnd : MonoBehaviour {

	public GameObject promptObject;
	public AudioSource lindaPanting;

	void Start () {
	}

	void Update () {
	}

	/// <summary>
	/// Once set, it makes later calls to ShowPrompt skip the whole sequence.
	/// </summary>
	private bool done;

	IEnumerator ShowPrompt () {
		if (done == false) {
			done = true;
			yield return new WaitForSeconds(.1f);
			Camera.main.GetComponent<MouseLook>().enabled = false;
			this.GetComponent<MouseLook>().enabled = false;
			Camera.main.GetComponent<CameraBob1>().enabled = false;
			this.GetComponent<LindaControls1>().canControl = false;
			this.GetComponent<PauseMenuEXTENDED>().canPause = false;
			this.GetComponent<AudioSource>().mute = true;
			yield return new WaitForSeconds(.6f);
			lindaPanting.Play();
			yield return new WaitForSeconds(2.4f);
			Cursor.visible = true;
			Screen.lockCursor = false;
			print("MADE IT THIS FAR");
			promptObject.GetComponent<BarrierEXTENDED>().collided = true;
		}
	}
}
