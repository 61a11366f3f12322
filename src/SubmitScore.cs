/*
 * Runs a score-submission screen in which several instances of this component act as yes, no,
 * submit and cancel buttons, chosen by their bool flags. The yes button either starts a score
 * coroutine on Initiation2 (isKong) or reveals username and token fields drawn in OnGUI
 * (isGameJolt). Submit copies those fields from the otherButton's SubmitScore into CallScoreScript
 * and calls Submit. Update then polls that script's callingSent and callingError flags to start
 * SentScore or CouldNotVerify. The canSubmit and canLeave flags gate clicks, and the no and cancel
 * paths destroy the service objects and load the "menu" scene after a 0.3 s pause.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SubmitScore : MonoBehaviour {

	public bool canSubmit;
	public bool canLeave;
	public GameObject kongObj;
	public GameObject gameJoltObj;

	public bool isKong;
	public bool isGameJolt;

	public bool yesButton;
	public bool noButton;
	public bool cancelButton;
	public bool submitButton;
	public AudioClip clickSound;
	public GUIText otherButton;

	public GUIText cancelButtonText;
	public GUIText submitButtonText;

	public bool isExtended;
	public GUIText couldNotSendText;
	public bool couldNotSend;
	public GUIText couldNotVerifyText;

	public GUIText scoreSentText;
	public GUIText scoreText;
	public GUIText submitScoreQuestion;

	public bool disabled;

	public string usernameString;
	public string tokenString;
	public bool showFields;

	public Vector2 usernamePos;
	public Vector2 tokenPos;

	public GUIStyle fieldStyle;
	public GUISkin fieldSkin;

	/// <summary>
	/// Each service object is looked up by name only when its flag is set; otherwise the field
	/// keeps whatever the Inspector assigned.
	/// </summary>
	void Awake () {
		if (isKong == true) {
			kongObj = GameObject.Find("Kongregate API");
		}
		if (isGameJolt == true) {
			gameJoltObj = GameObject.Find("._GameJoltAPIManager");
		}
	}

	/// <summary>
	/// Polling happens only while canSubmit is false, which is the state after a submit click. Each
	/// flag is reset before its coroutine starts, so one report starts exactly one coroutine.
	/// </summary>
	void Update () {
		if (GetComponent<CallScoreScript>() != null) {
			if (canSubmit == false && GetComponent<CallScoreScript>().callingSent == true) {
				GetComponent<CallScoreScript>().callingSent = false;
				StartCoroutine(SentScore());
			}
			if (canSubmit == false && GetComponent<CallScoreScript>().callingError == true) {
				GetComponent<CallScoreScript>().callingError = false;
				StartCoroutine(CouldNotVerify());
			}
		}
	}

	IEnumerator OnMouseUpAsButton () {
		if(disabled == false) {
			//YES BUTTON
			if (yesButton == true && canSubmit == true && GetComponent<GUIText>().enabled == true) {
				// isExtended only changes which Initiation2 coroutine runs (SubmitScore or
				// SubmitScore2); the isGameJolt steps are the same in both branches.
				if (isExtended == false) {
					if (isKong == true) {
						canSubmit = false;
						GetComponent<GUIText>().enabled = false;
						otherButton.enabled = false;
						scoreText.enabled = false;
						GetComponent<AudioSource>().clip = clickSound;
						GetComponent<AudioSource>().Play();
						StartCoroutine(kongObj.GetComponent<Initiation2>().SubmitScore());
						canLeave = false;
					}
					if (isGameJolt == true) {
						GetComponent<GUIText>().enabled = false;
						otherButton.enabled = false;
						submitScoreQuestion.enabled = false;
						// The fields are shown by this yes instance, so the submit button must
						// have this instance as its otherButton to read what was typed.
						showFields = true;
						submitButtonText.enabled = true;
						cancelButtonText.enabled = true;
					}
				}
				if (isExtended == true) {
					if (isKong == true) {
						canSubmit = false;
						GetComponent<GUIText>().enabled = false;
						otherButton.enabled = false;
						scoreText.enabled = false;
						GetComponent<AudioSource>().clip = clickSound;
						GetComponent<AudioSource>().Play();
						StartCoroutine(kongObj.GetComponent<Initiation2>().SubmitScore2());
						canLeave = false;
					}
					if (isGameJolt == true) {
						GetComponent<GUIText>().enabled = false;
						otherButton.enabled = false;
						submitScoreQuestion.enabled = false;
						showFields = true;
						submitButtonText.enabled = true;
						cancelButtonText.enabled = true;
					}
				}
			}
			
			//NO BUTTON
			if (noButton == true && canLeave == true) {
				canLeave = false;
				GetComponent<GUIText>().enabled = false;
				otherButton.enabled = false;
				submitScoreQuestion.enabled = false;
				scoreText.enabled = false;
				GetComponent<AudioSource>().clip = clickSound;
				GetComponent<AudioSource>().Play();
				canSubmit = false;
				Destroy(kongObj);
				if (isGameJolt == true) {
					Destroy(gameJoltObj);
				}
				yield return new WaitForSeconds(.3f);
				Application.LoadLevel("menu");
			}
			
			//SUBMIT
			if (submitButton == true && canSubmit == true) {
				canSubmit = false;
				GetComponent<GUIText>().enabled = false;
				cancelButtonText.enabled = false;

				GetComponent<CallScoreScript>().usernameString = otherButton.GetComponent<SubmitScore>().usernameString;
				GetComponent<CallScoreScript>().tokenString = otherButton.GetComponent<SubmitScore>().tokenString;
				GetComponent<CallScoreScript>().Submit();
			}
			
			//CANCEL
			if (cancelButton == true && canLeave == true) {
				canLeave = false;

				GetComponent<GUIText>().enabled = false;
				submitButtonText.enabled = false;
				// The text fields belong to the yes instance, so they are hidden through
				// otherButton as well as through this instance's own showFields below.
				otherButton.GetComponent<SubmitScore>().showFields = false;
				
				scoreText.enabled = false;
				GetComponent<AudioSource>().clip = clickSound;
				GetComponent<AudioSource>().Play();
				canSubmit = false;
				Destroy(gameJoltObj);
				showFields = false;
				yield return new WaitForSeconds(.3f);
				Application.LoadLevel("menu");
			}
		}
	}

	/// <summary>
	/// ErrorDelay was started by name, so StopCoroutine by name can cancel it and restart the 3 s
	/// timer. The message is turned off for 0.1 s and back on, so a repeated error visibly flashes.
	/// Setting canSubmit true after another 0.1 s re-arms the submit button and stops Update's
	/// polling.
	/// </summary>
	IEnumerator CouldNotVerify () {
		Debug.Log ("Couldn't verify.");
		StopCoroutine("ErrorDelay");
		couldNotVerifyText.enabled = false;
		yield return new WaitForSeconds (.1f);
		couldNotVerifyText.enabled = true;
		GetComponent<GUIText>().enabled = true;
		cancelButtonText.enabled = true;
		StartCoroutine("ErrorDelay");
		yield return new WaitForSeconds (.1f);
		canSubmit = true;
	}

	/// <summary>
	/// Hides the verify error 3 s after it appears unless CouldNotVerify or SentScore stops it
	/// first.
	/// </summary>
	IEnumerator ErrorDelay() {
		yield return new WaitForSeconds (3);
		couldNotVerifyText.enabled = false;
	}

	void ErrorSending () {
		couldNotSendText.enabled = true;
		couldNotSend = true;
	}

	/// <summary>
	/// Swaps the score text for the sent message for 1.3 s, then loads the menu.
	/// </summary>
	IEnumerator SuccessSending() {
		scoreText.enabled = false;
		scoreSentText.enabled = true;
		yield return new WaitForSeconds (1.3f);
		scoreSentText.enabled = false;
		Application.LoadLevel("menu");
	}

	/// <summary>
	/// Clears any pending error and hides the form. After 0.06 s it plays the click and
	/// deinitializes the manager, then waits 1 s before loading the menu.
	/// </summary>
	IEnumerator SentScore () {
		StopCoroutine("ErrorDelay");
		couldNotVerifyText.enabled = false;
		GetComponent<GUIText>().enabled = false;
		cancelButtonText.enabled = false;
		otherButton.GetComponent<SubmitScore>().showFields = false;
		scoreText.enabled = false;
		yield return new WaitForSeconds (.06f);
		GetComponent<AudioSource>().clip = clickSound;
		GetComponent<AudioSource>().Play();
		gameJoltObj.GetComponent<GameJoltAPIManager>().Deinitialize();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("menu");
	}

	/// <summary>
	/// Positions are measured from the horizontal centre and the bottom edge. For example, with
	/// usernamePos (100, -80) on an 800x600 screen, the label sits at (300, 520) and the field at
	/// (300, 540). Input is capped at 25 characters.
	/// </summary>
	void OnGUI () {
		GUI.skin = fieldSkin;
		if (showFields == true) {
			GUI.Label (new Rect(Screen.width/2 - usernamePos.x, Screen.height + usernamePos.y, 100, 20), "Username:");
			usernameString = GUI.TextField (new Rect(Screen.width/2 - usernamePos.x, Screen.height + usernamePos.y + 20, 200, 20), usernameString, 25);
			
			GUI.Label (new Rect(Screen.width/2 - tokenPos.x, Screen.height + tokenPos.y, 100, 20), "Token:");
			tokenString = GUI.TextField (new Rect(Screen.width/2 - tokenPos.x, Screen.height + tokenPos.y + 20, 200, 20), tokenString, 25);
		}
	}


	/// <summary>
	/// Repeats the cancel branch's steps without checking canLeave.
	/// </summary>
	IEnumerator CancelDelay () {
		GetComponent<GUIText>().enabled = false;
		submitButtonText.enabled = false;
		otherButton.GetComponent<SubmitScore>().showFields = false;
		
		scoreText.enabled = false;
		GetComponent<AudioSource>().clip = clickSound;
		GetComponent<AudioSource>().Play();
		canSubmit = false;
		Destroy(gameJoltObj);
		showFields = false;
		yield return new WaitForSeconds(.3f);
		Application.LoadLevel("menu");
	}
}
