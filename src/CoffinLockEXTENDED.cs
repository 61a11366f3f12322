using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 109
#pragma warning disable 169
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

/// <summary>
/// Drives the coffin scene in stages: the lock prompt, the key falling out, the take-key prompt,
/// then the shake, the bangs and the chase. Each stage is gated by the collided, doneTalking1,
/// talking2 and bangTime flags.
/// </summary>
[System.Serializable]
public class CoffinLockEXTENDED : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform player;
	public bool collided;
	public string theMessage;
	public UnityEngine.GUIStyle messageStyle;
	public UnityEngine.GameObject lockedDoor;
	public bool enter;
	public UnityEngine.GameObject myrtleTrigger;
	public UnityEngine.AudioClip lockSound;
	public UnityEngine.GameObject otherDoor1;
	public UnityEngine.GameObject otherDoor2;
	public UnityEngine.GameObject otherDoor3;
	public UnityEngine.GameObject otherDoor4;
	public bool talking2;
	public UnityEngine.GameObject coffinLid;
	public UnityEngine.GameObject tension;
	public UnityEngine.GameObject coffinBang;
	public bool doneTalking1;
	public UnityEngine.Quaternion target = UnityEngine.Quaternion.Euler(366f, 90f, -90f);
	public UnityEngine.Transform myrtlePos;
	public UnityEngine.GameObject otherTrigger;
	public UnityEngine.GameObject chaseMusic;
	public UnityEngine.GameObject coffinScream;
	public UnityEngine.GameObject coffinShuffle;
	public UnityEngine.GameObject exitZone;
	public UnityEngine.GameObject hallCollider;
	public bool bangTime;
	public UnityEngine.GameObject secretNote;
	public UnityEngine.GUISkin mainSkin;
	public UnityEngine.GameObject keyObj;
	public UnityEngine.AudioClip takeKeySound;
	public UnityEngine.GameObject flashlight;
	public UnityEngine.GameObject milesNote;
	public UnityEngine.GameObject vRoomLockObj;
	
	/// <summary>
	/// Set a short moment after the A press that opened the prompt, so the same press cannot also
	/// count as choosing "Lock It".
	/// </summary>
	private bool pressedA;

	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		//"Lock it" GUI delay
		if (this.collided && this.pressedA && !this.talking2 && UnityEngine.Input.GetButtonDown("360_AButton")) {
			this.StartCoroutine(Delay1());
		}
		//"Open coffin and take key" GUI delay
		if (this.talking2 && UnityEngine.Input.GetButtonDown("360_AButton")) this.StartCoroutine(Delay2());
		// Player input stays disabled for every frame while bangTime is set. This overrides
		// anything else that re-enables it, until CoffinShake clears the flag.
		if (this.bangTime) {
			((MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)this.player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)UnityEngine.Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
			((UnityEngine.AudioSource)this.player.GetComponent(typeof(UnityEngine.AudioSource))).mute = true;
		}
		
		// Mouse path into the lock prompt. It needs the player inside the trigger, no prompt
		// already showing, the coffin not yet locked and the game not paused. The cursor is freed
		// so the GUI button can be clicked.
		if (this.enter && UnityEngine.Input.GetMouseButtonDown(0) && !this.collided && !this.talking2 && !this.doneTalking1 && !((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).paused) {
			this.collided = true;
			UnityEngine.Cursor.visible = true;
			UnityEngine.Screen.lockCursor = false;
			((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
		}
		// Controller path into the same prompt. The cursor stays locked here, and pressedA is only
		// armed after PressedADelay.
		if (this.enter && UnityEngine.Input.GetButtonDown("360_AButton") && !this.collided && !this.talking2 && !this.doneTalking1 && !((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).paused && !this.pressedA) {
			this.collided = true;
			this.StartCoroutine(this.PressedADelay());
			((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
		}
	}
	
	/// <summary>
	/// Only the Player tag counts, so other colliders cannot arm or disarm the prompt.
	/// </summary>
	public virtual void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.CompareTag("Player")) {
			this.enter = true;
		}
	}
	
	public virtual void OnTriggerExit (UnityEngine.Collider other)
	{
		if (other.CompareTag("Player")) {
			this.enter = false;
		}
	}
	
	/// <summary>
	/// IMGUI may call this several times per frame. Disabling controls here repeats harmlessly and
	/// keeps them off while a prompt is up.
	/// </summary>
	public virtual void OnGUI ()
	{
		UnityEngine.GUI.skin = this.mainSkin;
		UnityEngine.GUIStyle boxStyle = "box";
		if (this.collided) {
			((MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)this.player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)UnityEngine.Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
			((UnityEngine.AudioSource)this.player.GetComponent(typeof(UnityEngine.AudioSource))).mute = true;
			// The box is 600 by 200, centred horizontally, with its top 240 pixels above the
			// screen bottom. On 1920x1080 that gives x 660, y 840.
			UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 1 - 240, 600f, 200f), boxStyle);
			UnityEngine.GUILayout.BeginVertical();
			UnityEngine.GUILayout.FlexibleSpace();
			UnityEngine.GUILayout.Label(("...Is she in there...? I should probably do what\nthe note said... I need to lock this thing."), this.messageStyle);
			// The button and the A press both start Delay1. A double trigger within its 0.04 s
			// wait could start it twice.
			if (UnityEngine.GUILayout.Button("Lock It")) {
				this.StartCoroutine(this.Delay1());
			}
			UnityEngine.GUILayout.FlexibleSpace();
			UnityEngine.GUILayout.EndVertical();
			UnityEngine.GUILayout.EndArea();
		}
		if (this.talking2) {
			((MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)this.player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)UnityEngine.Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
			((UnityEngine.AudioSource)this.player.GetComponent(typeof(UnityEngine.AudioSource))).mute = true;
			UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 1 - 240, 600f, 200f), boxStyle);
			UnityEngine.GUILayout.BeginVertical();
			UnityEngine.GUILayout.FlexibleSpace();
			UnityEngine.GUILayout.Label(("A silver key fell from inside the coffin. \nIt\'s labeled \'V. Room 1\'."), this.messageStyle);
			if (UnityEngine.GUILayout.Button("Take It")) {
				this.StartCoroutine(this.Delay2());
			}
			UnityEngine.GUILayout.FlexibleSpace();
			UnityEngine.GUILayout.EndVertical();
			UnityEngine.GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// This timeline starts after the key is taken. It runs about 4.6 s to the end, with Banging
	/// started at the 3.4 s mark. Control comes back while the bangs continue.
	/// </summary>
	public virtual IEnumerator CoffinShake ()
	{
		yield return new UnityEngine.WaitForSeconds(0.4f);
		((OpenableDoorEXTENDED)this.otherDoor1.GetComponent(typeof(OpenableDoorEXTENDED))).open = false;
		yield return new UnityEngine.WaitForSeconds(1f);
		((OpenableDoorEXTENDED)this.otherDoor1.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = false;
		((RammableDoor2EXTENDED)this.otherDoor1.GetComponent(typeof(RammableDoor2EXTENDED))).enabled = true;
		((UnityEngine.AudioSource)this.coffinShuffle.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		yield return new UnityEngine.WaitForSeconds(2f);
		this.StartCoroutine(this.Banging());
		((UnityEngine.AudioSource)this.coffinScream.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		yield return new UnityEngine.WaitForSeconds(0.2f);
		((UnityEngine.AudioSource)this.tension.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		yield return new UnityEngine.WaitForSeconds(1f);
		// bangTime must be cleared before controls are re-enabled. Otherwise Update would turn
		// them off again on the next frame.
		this.bangTime = false;
		UnityEngine.Cursor.visible = false;
		UnityEngine.Screen.lockCursor = true;
		((MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
		((MouseLook)this.player.GetComponent(typeof(MouseLook))).enabled = true;
		((CameraBob1)UnityEngine.Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
		((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
		((UnityEngine.AudioSource)this.player.GetComponent(typeof(UnityEngine.AudioSource))).mute = false;
		((ThisDoorEXTENDED)this.otherDoor2.GetComponent(typeof(ThisDoorEXTENDED))).enabled = false;
		((LockedDoor1EXTENDED)this.otherDoor2.GetComponent(typeof(LockedDoor1EXTENDED))).enabled = false;
		((OpenableDoorEXTENDED)this.otherDoor2.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = true;
		((ThisDoorEXTENDED)this.otherDoor3.GetComponent(typeof(ThisDoorEXTENDED))).enabled = false;
		((LockedDoor1EXTENDED)this.otherDoor3.GetComponent(typeof(LockedDoor1EXTENDED))).enabled = false;
		((OpenableDoorEXTENDED)this.otherDoor3.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = true;
		// These last steps hand the player the next goal: the note, and the key flag on the hasp
		// lock.
		this.milesNote.SetActive(true);
		((HaspsPrompt)this.vRoomLockObj.GetComponent(typeof(HaspsPrompt))).hasKey1 = true;
	}
	
	/// <summary>
	/// Total 1.7 s: the key appears at 0.3 s, and after its fall animation the take prompt appears.
	/// </summary>
	public virtual IEnumerator KeyDelay ()
	{
		yield return new UnityEngine.WaitForSeconds(0.3f);
		this.keyObj.SetActive(true);
		((UnityEngine.Animation)this.keyObj.GetComponent(typeof(UnityEngine.Animation))).Play("key_fall");
		yield return new UnityEngine.WaitForSeconds(1.4f);
		this.talking2 = true;
	}
	
	/// <summary>
	/// The lid bangs seven times, 1.4 s apart, about 8.4 s in all. After that the pursuer is placed
	/// at myrtlePos and the chase starts.
	/// </summary>
	public virtual IEnumerator Banging ()
	{
		((UnityEngine.Animation)this.coffinLid.GetComponent(typeof(UnityEngine.Animation))).Play("bang");
		((UnityEngine.AudioSource)this.coffinBang.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		yield return new UnityEngine.WaitForSeconds(1.4f);
		((UnityEngine.Animation)this.coffinLid.GetComponent(typeof(UnityEngine.Animation))).Play("bang");
		((UnityEngine.AudioSource)this.coffinBang.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
		yield return new UnityEngine.WaitForSeconds(1.4f);
		((UnityEngine.Animation)this.coffinLid.GetComponent(typeof(UnityEngine.Animation))).Play("bang");
		((UnityEngine.AudioSource)this.coffinBang.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		yield return new UnityEngine.WaitForSeconds(1.4f);
		((UnityEngine.Animation)this.coffinLid.GetComponent(typeof(UnityEngine.Animation))).Play("bang");
		((UnityEngine.AudioSource)this.coffinBang.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		yield return new UnityEngine.WaitForSeconds(1.4f);
		((UnityEngine.Animation)this.coffinLid.GetComponent(typeof(UnityEngine.Animation))).Play("bang");
		((UnityEngine.AudioSource)this.coffinBang.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		yield return new UnityEngine.WaitForSeconds(1.4f);
		((UnityEngine.Animation)this.coffinLid.GetComponent(typeof(UnityEngine.Animation))).Play("bang");
		((UnityEngine.AudioSource)this.coffinBang.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		yield return new UnityEngine.WaitForSeconds(1.4f);
		((UnityEngine.Animation)this.coffinLid.GetComponent(typeof(UnityEngine.Animation))).Play("bang");
		((UnityEngine.AudioSource)this.coffinBang.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		// This runs once, not every frame. The lid moves only deltaTime*16 of the way toward
		// target, for example about 0.27 at 60 fps, rather than the whole way.
		this.coffinLid.transform.rotation = UnityEngine.Quaternion.Lerp(this.coffinLid.transform.rotation, this.target, UnityEngine.Time.deltaTime * 16);
		// The trigger is moved into place before it is activated, so it never appears at its old
		// position.
		this.otherTrigger.transform.position = this.myrtlePos.transform.position;
		this.otherTrigger.SetActive(true);
		((MyrtleEXTENDED)this.otherTrigger.GetComponent(typeof(MyrtleEXTENDED))).screamTime = true;
		yield return new UnityEngine.WaitForSeconds(0.1f);
		((ActivateFlickerEXTENDED)this.flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).flicker = true;
		((MyrtleEXTENDED)this.otherTrigger.GetComponent(typeof(MyrtleEXTENDED))).enabled = false;
		((SeeMyrtleEXTENDED)UnityEngine.Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).finalChase = true;
		((SeeMyrtleEXTENDED)UnityEngine.Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).closeDist = 2;
		((AIPath)this.otherTrigger.GetComponent(typeof(AIPath))).enabled = true;
		((AIPath)this.otherTrigger.GetComponent(typeof(AIPath))).speed = 2.8f;
		((UnityEngine.Animation)this.otherTrigger.GetComponent(typeof(UnityEngine.Animation)))["jillison_walk"].speed = 2f;
		((MyrtleSpawnEXTENDED)this.otherTrigger.GetComponent(typeof(MyrtleSpawnEXTENDED))).canKill = true;
		((UnityEngine.AudioSource)this.tension.GetComponent(typeof(UnityEngine.AudioSource))).Stop();
		((UnityEngine.AudioSource)this.chaseMusic.GetComponent(typeof(UnityEngine.AudioSource))).Play();
		((WinGameEXTENDED)this.exitZone.GetComponent(typeof(WinGameEXTENDED))).canWin = true;
		((FinalChaseEXTENDED)this.otherTrigger.GetComponent(typeof(FinalChaseEXTENDED))).canCount = true;
		this.hallCollider.SetActive(true);
		yield return new UnityEngine.WaitForSeconds(6f);
		((MyrtleEXTENDED)this.otherTrigger.GetComponent(typeof(MyrtleEXTENDED))).speakTime = true;
	}
	
	/// <summary>
	/// The short wait lets the click or press that chose "Lock It" finish before the prompt closes.
	/// The doneTalking1 flag stops the prompt from opening again.
	/// </summary>
	public virtual IEnumerator Delay1 ()
	{
		yield return new UnityEngine.WaitForSeconds(0.04f);
		this.collided = false;
		this.doneTalking1 = true;
		((UnityEngine.AudioSource)GetComponent(typeof(UnityEngine.AudioSource))).PlayOneShot(this.lockSound);
		this.myrtleTrigger.SetActive(true);
		this.StartCoroutine(this.KeyDelay());
		this.secretNote.SetActive(false);
	}
	
	/// <summary>
	/// The take prompt is cleared before bangTime is set. This way the talking2 and bangTime stages
	/// never overlap.
	/// </summary>
	public virtual IEnumerator Delay2 ()
	{
		yield return new UnityEngine.WaitForSeconds(0.04f);
		((UnityEngine.AudioSource)GetComponent(typeof(UnityEngine.AudioSource))).PlayOneShot(this.takeKeySound);
		this.keyObj.SetActive(false);
		this.talking2 = false;
		this.StartCoroutine(this.CoffinShake());
		this.bangTime = true;
	}
	
	/// <summary>
	/// Must stay longer than one frame so that the opening A press has ended.
	/// </summary>
	public virtual IEnumerator PressedADelay ()
	{
		yield return new UnityEngine.WaitForSeconds(0.06f);
		this.pressedA = true;
	}
	
	public virtual void Main ()
	{
	}
}
