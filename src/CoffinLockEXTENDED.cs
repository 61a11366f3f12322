/*
 * Runs a scripted coffin scene. When the player stands in this trigger and clicks or presses A, a
 * "Lock It" prompt appears; then a key falls and a "Take It" prompt appears, and taking the key
 * starts a chain of timed coroutines. Control passes from Update or OnGUI to Delay1, KeyDelay,
 * Delay2, CoffinShake and Banging, and the bools collided, talking2, doneTalking1 and bangTime are
 * the stage flags they share. While a prompt or bangTime is up, mouse look, camera bob, movement
 * and the player's AudioSource stay off; CoffinShake restores them and Banging starts the chase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 109
#pragma warning disable 169
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

[System.Serializable]
public class CoffinLockEXTENDED : MonoBehaviour
{
	public Transform player;
	public bool collided;
	public string theMessage;
	public GUIStyle messageStyle;
	public GameObject lockedDoor;
	public bool enter;
	public GameObject myrtleTrigger;
	public AudioClip lockSound;
	public GameObject otherDoor1;
	public GameObject otherDoor2;
	public GameObject otherDoor3;
	public GameObject otherDoor4;
	public bool talking2;
	public GameObject coffinLid;
	public GameObject tension;
	public GameObject coffinBang;
	public bool doneTalking1;
	public Quaternion target = Quaternion.Euler(366f, 90f, -90f);
	public Transform myrtlePos;
	public GameObject otherTrigger;
	public GameObject chaseMusic;
	public GameObject coffinScream;
	public GameObject coffinShuffle;
	public GameObject exitZone;
	public GameObject hallCollider;
	public bool bangTime;
	public GameObject secretNote;
	public GUISkin mainSkin;
	public GameObject keyObj;
	public AudioClip takeKeySound;
	public GameObject flashlight;
	public GameObject milesNote;
	public GameObject vRoomLockObj;
	
	/// <summary>
	/// Set 0.06 s after the A press that opened the prompt, so that same press cannot also count as
	/// "Lock It"; nothing here sets it back to false.
	/// </summary>
	private bool pressedA;

	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		//"Lock it" GUI delay
		if (this.collided && this.pressedA && !this.talking2 && Input.GetButtonDown("360_AButton")) {
			this.StartCoroutine(Delay1());
		}
		//"Open coffin and take key" GUI delay
		if (this.talking2 && Input.GetButtonDown("360_AButton")) this.StartCoroutine(Delay2());
		// Delay2 sets bangTime and CoffinShake clears it about 4.6 s later (0.4 + 1 + 2 + 0.2 +
		// 1). Disabling the controls again every frame keeps them off for that whole span.
		if (this.bangTime) {
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)this.player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
		}
		
		// Mouse path: the player must be inside the trigger, no prompt may be open, the lock must
		// not be done yet and the game must not be paused. It frees the cursor for the GUI button
		// and blocks pausing until Banging allows it again.
		if (this.enter && Input.GetMouseButtonDown(0) && !this.collided && !this.talking2 && !this.doneTalking1 && !((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).paused) {
			this.collided = true;
			Cursor.visible = true;
			Screen.lockCursor = false;
			((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
		}
		// Controller path: same checks plus !pressedA. collided blocks it during the 0.06 s wait
		// and pressedA blocks it afterwards, so it can run only once. The cursor stays locked
		// because the A button, not a click, confirms.
		if (this.enter && Input.GetButtonDown("360_AButton") && !this.collided && !this.talking2 && !this.doneTalking1 && !((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).paused && !this.pressedA) {
			this.collided = true;
			this.StartCoroutine(this.PressedADelay());
			((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
		}
	}
	
	/// <summary>
	/// Tracks whether a Player-tagged collider is inside this trigger; Update reads enter to allow
	/// opening the prompt.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player")) {
			this.enter = true;
		}
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.CompareTag("Player")) {
			this.enter = false;
		}
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event, so the control-disabling lines
	/// repeat. Each prompt's button starts the same coroutine as the A button.
	/// </summary>
	public virtual void OnGUI ()
	{
		GUI.skin = this.mainSkin;
		GUIStyle boxStyle = "box";
		if (this.collided) {
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)this.player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
			// The box is 600 × 200 px, centred horizontally, with its top 240 px above the screen
			// bottom. On 1920 × 1080 that gives x = 660 and y = 840, so the box ends 40 px above
			// the bottom.
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 200f), boxStyle);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(("...Is she in there...? I should probably do what\nthe note said... I need to lock this thing."), this.messageStyle);
			if (GUILayout.Button("Lock It")) {
				this.StartCoroutine(this.Delay1());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		// Shown once KeyDelay sets talking2; Delay2 clears it.
		if (this.talking2) {
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)this.player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 200f), boxStyle);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(("A silver key fell from inside the coffin. \nIt\'s labeled \'V. Room 1\'."), this.messageStyle);
			if (GUILayout.Button("Take It")) {
				this.StartCoroutine(this.Delay2());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Started by Delay2. Timeline from its start: 0.4 s closes otherDoor1; 1.4 s swaps it from
	/// openable to rammable and plays the shuffle; 3.4 s starts Banging and the scream; 3.6 s
	/// starts the tension audio; 4.6 s ends bangTime and gives back control.
	/// </summary>
	public virtual IEnumerator CoffinShake ()
	{
		yield return new WaitForSeconds(0.4f);
		((OpenableDoorEXTENDED)this.otherDoor1.GetComponent(typeof(OpenableDoorEXTENDED))).open = false;
		yield return new WaitForSeconds(1f);
		((OpenableDoorEXTENDED)this.otherDoor1.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = false;
		((RammableDoor2EXTENDED)this.otherDoor1.GetComponent(typeof(RammableDoor2EXTENDED))).enabled = true;
		((AudioSource)this.coffinShuffle.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(2f);
		this.StartCoroutine(this.Banging());
		((AudioSource)this.coffinScream.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(0.2f);
		((AudioSource)this.tension.GetComponent(typeof(AudioSource))).Play();
		// Banging keeps running on its own; control returns between its first bang (3.4 s) and its
		// second (4.8 s).
		yield return new WaitForSeconds(1f);
		// Besides restoring the cursor and controls, this step switches otherDoor2 and otherDoor3
		// from their ThisDoorEXTENDED/LockedDoor1EXTENDED components to OpenableDoorEXTENDED.
		this.bangTime = false;
		Cursor.visible = false;
		Screen.lockCursor = true;
		((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
		((MouseLook)this.player.GetComponent(typeof(MouseLook))).enabled = true;
		((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
		((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
		((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
		((ThisDoorEXTENDED)this.otherDoor2.GetComponent(typeof(ThisDoorEXTENDED))).enabled = false;
		((LockedDoor1EXTENDED)this.otherDoor2.GetComponent(typeof(LockedDoor1EXTENDED))).enabled = false;
		((OpenableDoorEXTENDED)this.otherDoor2.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = true;
		((ThisDoorEXTENDED)this.otherDoor3.GetComponent(typeof(ThisDoorEXTENDED))).enabled = false;
		((LockedDoor1EXTENDED)this.otherDoor3.GetComponent(typeof(LockedDoor1EXTENDED))).enabled = false;
		((OpenableDoorEXTENDED)this.otherDoor3.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = true;
		this.milesNote.SetActive(true);
		((HaspsPrompt)this.vRoomLockObj.GetComponent(typeof(HaspsPrompt))).hasKey1 = true;
	}
	
	/// <summary>
	/// Started by Delay1. After 0.3 s it shows and animates the key, and 1.4 s later it sets
	/// talking2, which makes OnGUI show "Take It" 1.7 s after the lock.
	/// </summary>
	public virtual IEnumerator KeyDelay ()
	{
		yield return new WaitForSeconds(0.3f);
		this.keyObj.SetActive(true);
		((Animation)this.keyObj.GetComponent(typeof(Animation))).Play("key_fall");
		yield return new WaitForSeconds(1.4f);
		this.talking2 = true;
	}
	
	/// <summary>
	/// Plays seven "bang"s 1.4 s apart (six waits, 8.4 s), then opens the lid and starts the chase.
	/// Because it begins 3.4 s into CoffinShake, the chase starts about 11.8 s after the key is
	/// taken.
	/// </summary>
	public virtual IEnumerator Banging ()
	{
		((Animation)this.coffinLid.GetComponent(typeof(Animation))).Play("bang");
		((AudioSource)this.coffinBang.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(1.4f);
		((Animation)this.coffinLid.GetComponent(typeof(Animation))).Play("bang");
		((AudioSource)this.coffinBang.GetComponent(typeof(AudioSource))).Play();
		((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
		// Pausing was allowed again just above, after the second bang, close to when CoffinShake
		// returns control.
		yield return new WaitForSeconds(1.4f);
		((Animation)this.coffinLid.GetComponent(typeof(Animation))).Play("bang");
		((AudioSource)this.coffinBang.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(1.4f);
		((Animation)this.coffinLid.GetComponent(typeof(Animation))).Play("bang");
		((AudioSource)this.coffinBang.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(1.4f);
		((Animation)this.coffinLid.GetComponent(typeof(Animation))).Play("bang");
		((AudioSource)this.coffinBang.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(1.4f);
		((Animation)this.coffinLid.GetComponent(typeof(Animation))).Play("bang");
		((AudioSource)this.coffinBang.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(1.4f);
		((Animation)this.coffinLid.GetComponent(typeof(Animation))).Play("bang");
		((AudioSource)this.coffinBang.GetComponent(typeof(AudioSource))).Play();
		// Runs once, not every frame, so the lid turns only the fraction Time.deltaTime × 16
		// toward target, e.g. 1/60 × 16 ≈ 0.27 of the way at 60 fps.
		this.coffinLid.transform.rotation = Quaternion.Lerp(this.coffinLid.transform.rotation, this.target, Time.deltaTime * 16);
		// Moves otherTrigger to myrtlePos before activating it, so it appears there. 0.1 s later
		// AIPath drives it at speed 2.8 with the walk animation at double speed.
		this.otherTrigger.transform.position = this.myrtlePos.transform.position;
		this.otherTrigger.SetActive(true);
		((MyrtleEXTENDED)this.otherTrigger.GetComponent(typeof(MyrtleEXTENDED))).screamTime = true;
		yield return new WaitForSeconds(0.1f);
		((ActivateFlickerEXTENDED)this.flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).flicker = true;
		((MyrtleEXTENDED)this.otherTrigger.GetComponent(typeof(MyrtleEXTENDED))).enabled = false;
		((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).finalChase = true;
		((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).closeDist = 2;
		((AIPath)this.otherTrigger.GetComponent(typeof(AIPath))).enabled = true;
		((AIPath)this.otherTrigger.GetComponent(typeof(AIPath))).speed = 2.8f;
		((Animation)this.otherTrigger.GetComponent(typeof(Animation)))["jillison_walk"].speed = 2f;
		((MyrtleSpawnEXTENDED)this.otherTrigger.GetComponent(typeof(MyrtleSpawnEXTENDED))).canKill = true;
		((AudioSource)this.tension.GetComponent(typeof(AudioSource))).Stop();
		((AudioSource)this.chaseMusic.GetComponent(typeof(AudioSource))).Play();
		((WinGameEXTENDED)this.exitZone.GetComponent(typeof(WinGameEXTENDED))).canWin = true;
		((FinalChaseEXTENDED)this.otherTrigger.GetComponent(typeof(FinalChaseEXTENDED))).canCount = true;
		this.hallCollider.SetActive(true);
		// speakTime is set 6 s into the chase.
		yield return new WaitForSeconds(6f);
		((MyrtleEXTENDED)this.otherTrigger.GetComponent(typeof(MyrtleEXTENDED))).speakTime = true;
	}
	
	/// <summary>
	/// Closes the lock prompt, plays the lock sound and starts KeyDelay.
	/// </summary>
	public virtual IEnumerator Delay1 ()
	{
		yield return new WaitForSeconds(0.04f);
		this.collided = false;
		// Nothing here clears doneTalking1, so the lock prompt can open only once.
		this.doneTalking1 = true;
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(this.lockSound);
		this.myrtleTrigger.SetActive(true);
		this.StartCoroutine(this.KeyDelay());
		this.secretNote.SetActive(false);
	}
	
	/// <summary>
	/// Started by the "Take It" button or by A while talking2 is set. bangTime keeps controls off
	/// until CoffinShake clears it.
	/// </summary>
	public virtual IEnumerator Delay2 ()
	{
		yield return new WaitForSeconds(0.04f);
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(this.takeKeySound);
		this.keyObj.SetActive(false);
		this.talking2 = false;
		this.StartCoroutine(this.CoffinShake());
		this.bangTime = true;
	}
	
	/// <summary>
	/// 0.06 s is longer than a frame at usual rates, so the opening A press has already passed its
	/// GetButtonDown frame when pressedA becomes true.
	/// </summary>
	public virtual IEnumerator PressedADelay ()
	{
		yield return new WaitForSeconds(0.06f);
		this.pressedA = true;
	}
	
	public virtual void Main ()
	{
	}
}
