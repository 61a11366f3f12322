/*
 * Runs three scripted interactions and one scene loader for a first-person game. BarrierEXTENDED2
 * and BlackRosePickup wait until a collider tagged Sight is inside their trigger. A click or a 360
 * A press then locks the player's look, movement, AudioSource and pause menu and draws an IMGUI
 * box. A short coroutine hands control back once the player continues or answers. Both check the
 * player's PauseMenuEXTENDED so nothing opens while the game is paused. BeingChasedController
 * gathers components at Start so NotifyObjects can switch them all off or on at once, and
 * BeginningLoader loads the intro scene after one second.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class BarrierEXTENDED2 : MonoBehaviour {
	/// <summary>
	/// True while the message box is shown; set when the interaction opens and cleared, or the
	/// component destroyed, when Delay ends.
	/// </summary>
	public bool collided = false;
	public GameObject player;
	public string theMessage;
	public GUIStyle messageStyle;
	public GUISkin mainSkin;
	public bool activateObjectAfter = false;
	public GameObject objectToActivate;
	public bool keepControlsLockedAfter = false;
	public bool dontDestroyAfter = false;
	private bool done = false;
	private bool enter = false;
	/// <summary>
	/// Only becomes true 0.06 s after the box opens (PressedADelay), so the A press that opened the
	/// box is not also read as the press that dismisses it.
	/// </summary>
	private bool pressedA = false;

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		// A click or an A press opens the box only when a Sight collider is inside the trigger,
		// the box is not already open and the pause menu is not paused; the two input paths are
		// otherwise identical.
		if ((((enter && (Input.GetMouseButtonDown(0) && (collided==false))) && ((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).paused==false) || ((enter 
		&& (Input.GetButtonDown("360_AButton") && (collided==false))) && ((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).paused==false))) {
			// Locks the player by disabling pausing, both MouseLook components (camera and
			// player), CameraBob1 and LindaControls1 input, and by muting the player's
			// AudioSource. It frees the cursor so the Continue button can be clicked.
			collided = true;
			((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).canPause = false;
			((MouseLook)(Camera.main.GetComponent("MouseLook"))).enabled = false;
			((MouseLook)(player.GetComponent("MouseLook"))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = false;
			((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = true;
			Screen.lockCursor = false;
			StartCoroutine(PressedADelay());
		}
		// Delay clears pressedA straight away, so further A presses during its 0.06 s wait do not
		// start a second Delay.
		if ((collided && (done==false && (pressedA && Input.GetButtonDown("360_AButton"))))) {
			StartCoroutine(Delay());
		}
	}
	
	/// <summary>
	/// enter records whether a Sight-tagged collider is inside this trigger; Update reads it before
	/// opening the box.
	/// </summary>
	public virtual void OnTriggerEnter ( Collider other  ) {
		if (other.CompareTag("Sight")) {
			enter = true;
		}
	}
	
	public virtual void OnTriggerExit ( Collider other  ) {
		if (other.CompareTag("Sight")) {
			enter = false;
		}
	}
	
	public virtual void OnGUI () {
		GUI.skin = mainSkin;
		GUIStyle boxStyle = "box";
		if ((collided && (done==false))) {
			// The box is 600x200, centred horizontally and 240 px above the bottom edge; on a
			// 1920x1080 screen it spans x 660 to 1260 and y 840 to 1040.
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600, 200), boxStyle);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(theMessage, messageStyle);
			// The Continue button is the mouse route to the same Delay that the A button starts.
			if (GUILayout.Button("Continue")) {
				StartCoroutine(Delay());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	
	public virtual IEnumerator Delay () {
		pressedA = false;
		yield return new WaitForSeconds (0.06f);
		// With keepControlsLockedAfter set, everything stays locked and only the activation and
		// cleanup steps below run.
		if (keepControlsLockedAfter==false) {
			((MouseLook)(Camera.main.GetComponent("MouseLook"))).enabled = true;
			((MouseLook)(player.GetComponent("MouseLook"))).enabled = true;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = true;
			((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = false;
			Screen.lockCursor = true;
			((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).canPause = true;
		}
		// activateObjectAfter is cleared before the activation, so a barrier kept with
		// dontDestroyAfter activates its object only on the first use.
		if (activateObjectAfter) {
			activateObjectAfter = false;
			objectToActivate.SetActive(true);
		}
		// Destroying only this component leaves the GameObject and its trigger in place; when the
		// component is kept, clearing collided lets the player open the message again.
		if (dontDestroyAfter==false) {
			Destroy(this);
		}
		else {
			collided = false;
		}
	}
	
	public virtual IEnumerator PressedADelay () {
		yield return new WaitForSeconds (0.06f);
		pressedA = true;
	}
	
}

[System.Serializable]
public class BeginningLoader : MonoBehaviour {

	public BeginningLoader () {
	}

	public virtual void Start () {
		StartCoroutine(Delay());
	}
	
	public virtual void Update () {
		
	}
	
	/// <summary>
	/// Loads the scene named intro one second after Start, through the legacy
	/// Application.LoadLevel, which needs that scene in the build settings.
	/// </summary>
	public virtual IEnumerator Delay () {
		yield return new WaitForSeconds (1f);
		Application.LoadLevel("intro");
	}
	
}

[System.Serializable]
public class BeingChasedController : MonoBehaviour {
	public GameObject[] objectsToNotify;
	public bool isExtendedScene = false;
	/// <summary>
	/// Filled in pairs per object: its Note1 or Note1EXTENDED, then its HaspsPrompt. An entry is
	/// null when the object lacks that component.
	/// </summary>
	public Array componentsArrayNorm = new Array();
	public Array componentsArrayExt = new Array();
	private bool calledFunction = false;

	public virtual void Start () {
		// isExtendedScene picks which note type is gathered, and only the matching array is
		// filled.
		if (isExtendedScene==false) {
			int i = 0;
			GameObject[] objects = objectsToNotify;
			for (; i < objects.Length; i++) {
				GameObject current = objects[i];
				componentsArrayNorm.Add(((Note1)current.GetComponent(typeof(Note1))));
				componentsArrayNorm.Add(((HaspsPrompt)current.GetComponent(typeof(HaspsPrompt))));
			}
		}
		if (isExtendedScene) {
			int j = 0;
			GameObject[] extObjects = objectsToNotify;
			for (; j < extObjects.Length; j++) {
				GameObject current = extObjects[j];
				componentsArrayExt.Add(((Note1EXTENDED)current.GetComponent(typeof(Note1EXTENDED))));
				componentsArrayExt.Add(((HaspsPrompt)current.GetComponent(typeof(HaspsPrompt))));
			}
		}
	}
	
	public virtual void Update () {
	}
	
	/// <summary>
	/// onOffInt 0 disables and 1 enables every gathered component; any other value changes nothing
	/// but still starts the cooldown. Calls within 0.2 s of an accepted call are ignored through
	/// calledFunction.
	/// </summary>
	public virtual void NotifyObjects ( int onOffInt  ) {
		if (calledFunction==false) {
			calledFunction = true;
			if (isExtendedScene==false) {
				if (onOffInt==0) {
					object el;
					IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(componentsArrayNorm);
					while (enumerator.MoveNext()) {
						el = enumerator.Current;
						// Null entries are skipped. enabled is set by name through the Boo runtime
						// because the UnityScript Array holds plain objects.
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(el,null)==false) {
							Boo.Lang.Runtime.RuntimeServices.SetProperty(el, "enabled", false);
							UnityRuntimeServices.Update(enumerator, el);
						}
					}
				}
				if (onOffInt==1) {
					object el;
					IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(componentsArrayNorm);
					while (enumerator.MoveNext()) {
						el = enumerator.Current;
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(el,null)==false) {
							Boo.Lang.Runtime.RuntimeServices.SetProperty(el, "enabled", true);
							UnityRuntimeServices.Update(enumerator, el);
						}
					}
				}
			}
			if (isExtendedScene) {
				if (onOffInt==0) {
					object el;
					IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(componentsArrayExt);
					while (enumerator.MoveNext()) {
						el = enumerator.Current;
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(el,null)==false) {
							Boo.Lang.Runtime.RuntimeServices.SetProperty(el, "enabled", false);
							UnityRuntimeServices.Update(enumerator, el);
						}
					}
				}
				if (onOffInt==1) {
					object el;
					IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(componentsArrayExt);
					while (enumerator.MoveNext()) {
						el = enumerator.Current;
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(el,null)==false) {
							Boo.Lang.Runtime.RuntimeServices.SetProperty(el, "enabled", true);
							UnityRuntimeServices.Update(enumerator, el);
						}
					}
				}
			}
			StartCoroutine(Delay());
		}
	}
	
	/// <summary>
	/// Reopens NotifyObjects 0.2 s after the last accepted call.
	/// </summary>
	public virtual IEnumerator Delay () {
		yield return new WaitForSeconds (0.2f);
		calledFunction = false;
	}
	
}

[System.Serializable]
public class BlackRosePickup : MonoBehaviour {
	public bool collided = false;
	public GameObject player;
	public string theMessage;
	public bool enter = false;
	public GUIStyle messageStyle;
	public GameObject doorSlamTrigger;
	public GUISkin mainSkin;

	public virtual void Start () {
	}
	
	public virtual void Update () {
		// The click path also shows and frees the cursor for the Yes/No buttons; the A-button path
		// below locks the same controls but leaves the cursor as it is.
		if (((enter && (Input.GetMouseButtonDown(0) && (collided==false))) && ((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).paused==false)) {
			Cursor.visible = true;
			Screen.lockCursor = false;
			((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).canPause = false;
			((MouseLook)(Camera.main.GetComponent(typeof(MouseLook)))).canControl = false;
			((MouseLook)(player.GetComponent(typeof(MouseLook)))).canControl = false;
			((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = false;
			((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = true;
			collided = true;
		}
		if (((enter && (Input.GetButtonDown("360_AButton") && (collided==false))) && ((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).paused==false)) {
			((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).canPause = false;
			((MouseLook)(Camera.main.GetComponent(typeof(MouseLook)))).canControl = false;
			((MouseLook)(player.GetComponent(typeof(MouseLook)))).canControl = false;
			((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = false;
			((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = true;
			collided = true;
		}
		// Once the prompt is open, X acts as Yes and B as No. Both restore control at once, then
		// Delay or Delay2 closes the prompt.
		if ((collided && Input.GetButtonDown("360_XButton"))) {
			((MouseLook)(Camera.main.GetComponent(typeof(MouseLook)))).canControl = true;
			((MouseLook)(player.GetComponent(typeof(MouseLook)))).canControl = true;
			((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = true;
			((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = false;
			Cursor.visible = false;
			Screen.lockCursor = true;
			StartCoroutine(Delay());
		}
		if ((collided && Input.GetButtonDown("360_BButton"))) {
			((MouseLook)(Camera.main.GetComponent(typeof(MouseLook)))).canControl = true;
			((MouseLook)(player.GetComponent(typeof(MouseLook)))).canControl = true;
			((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = true;
			((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = false;
			Cursor.visible = false;
			Screen.lockCursor = true;
			StartCoroutine(Delay2());
		}
	}
	
	public virtual void OnTriggerEnter ( Collider other  ) {
		if (other.CompareTag("Sight")) {
			enter = true;
		}
	}
	
	public virtual void OnTriggerExit ( Collider other  ) {
		if (other.CompareTag("Sight")) {
			enter = false;
		}
	}
	
	public virtual void OnGUI () {
		GUI.skin = mainSkin;
		GUIStyle boxStyle = "box";
		if (collided) {
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600, 400), boxStyle);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("There's a black origami rose lying on top of the coffin.\n\nTake it?", messageStyle);
			// Yes takes the rose through Delay; No only closes the prompt through Delay2.
			if (GUILayout.Button("Yes")) {
				((MouseLook)(Camera.main.GetComponent(typeof(MouseLook)))).canControl = true;
				((MouseLook)(player.GetComponent(typeof(MouseLook)))).canControl = true;
				((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = true;
				((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = false;
				Cursor.visible = false;
				Screen.lockCursor = true;
				StartCoroutine(Delay());
			}
			if (GUILayout.Button("No")) {
				((MouseLook)(Camera.main.GetComponent(typeof(MouseLook)))).canControl = true;
				((MouseLook)(player.GetComponent(typeof(MouseLook)))).canControl = true;
				((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = true;
				((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = false;
				Cursor.visible = false;
				Screen.lockCursor = true;
				StartCoroutine(Delay2());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Closes the prompt and re-enables pausing. After 0.04 s it hides this object, turns on
	/// doorSlamTrigger and removes this component.
	/// </summary>
	public virtual IEnumerator Delay () {
		collided = false;
		((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).canPause = true;
		yield return new WaitForSeconds (0.04f);
		gameObject.SetActive(false);
		doorSlamTrigger.SetActive(true);
		Destroy(this);
	}
	
	/// <summary>
	/// The object and component stay, so the player can look again and be asked again.
	/// </summary>
	public virtual IEnumerator Delay2 () {
		collided = false;
		((PauseMenuEXTENDED)(player.GetComponent(typeof(PauseMenuEXTENDED)))).canPause = true;
		yield return new WaitForSeconds (0.04f);
	}
	
}
