/*
 * Runs a scripted coffin scene. When the player is inside this object's trigger and clicks or
 * presses the A button, a prompt to lock the coffin appears. Locking it shows a second prompt to
 * take a key, and taking the key starts a timed scare that ends in a chase. Update and OnGUI read
 * input and the flags collided, talking2 and bangTime, while the coroutines move between stages by
 * changing those flags after short waits. The stages run in order: lock prompt, KeyDelay, take
 * prompt, then CoffinShake with Banging alongside it.
 */
using System;
using System.Collections;
using UnityEngine;
using XInputDotNetPure;

[Serializable]
public class CoffinLock : MonoBehaviour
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

	/// <summary>
	/// The rotation that Banging lerps the coffin lid toward. Because 366 degrees is a full turn
	/// plus 6, the x angle equals 6 degrees.
	/// </summary>
	public Quaternion target;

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

	public GameObject flashlight;

	/// <summary>
	/// Set 0.06 s after the A press that opened the lock prompt. Without this delay, the same press
	/// would also pass the first check in Update and lock the coffin in the same frame.
	/// </summary>
	private bool pressedA;

	public CoffinLock()
	{
		target = Quaternion.Euler(366f, 90f, -90f);
	}

		public virtual void Start()
		{
		}

		public virtual void Update()
		{
			// The A button only works once pressedA is set, so the press that opened the prompt
			// cannot also confirm it.
			if (collided && pressedA && !talking2 && Input.GetButtonDown("360_AButton"))
			{
				StartCoroutine(this.Delay1());
			}

			if (talking2 && Input.GetButtonDown("360_AButton"))
			{
				StartCoroutine(this.Delay2());
			}

			// While bangTime is true, look, camera bob, movement and player audio are forced off
			// every frame. Delay2 sets it, and CoffinShake clears it about 4.2 s later (1 + 2 +
			// 0.2 + 1).
			if (bangTime)
			{
				((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
				((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			}

			// The mouse path frees and shows the cursor so the GUI button can be clicked.
			// doneTalking1 stops the lock prompt from opening again once the coffin is locked.
			if (enter && Input.GetMouseButtonDown(0) && !collided && !talking2 && !doneTalking1 && !((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused)
			{
				collided = true;
				Cursor.visible = true;
				Screen.lockCursor = false;
				((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = false;
			}

			// The gamepad path leaves the cursor locked and relies on pressedA instead.
			if (enter && Input.GetButtonDown("360_AButton") && !collided && !talking2 && !doneTalking1 && !((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused && !pressedA)
			{
				collided = true;
				StartCoroutine(this.PressedADelay());
				((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = false;
			}
		}

		/// <summary>
		/// enter records whether the player is standing in the trigger. Both opening paths in
		/// Update require it.
		/// </summary>
		public virtual void OnTriggerEnter(Collider other)
		{
			if (other.CompareTag("Player"))
			{
				enter = true;
			}
		}

		public virtual void OnTriggerExit(Collider other)
		{
			if (other.CompareTag("Player"))
			{
				enter = false;
			}
		}

		public virtual void OnGUI()
		{
			GUI.skin = mainSkin;
			// Converting the string to a GUIStyle looks up the "box" style in the skin assigned on
			// the line above.
			GUIStyle boxStyle = "box";
			if (collided)
			{
				((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
				((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
				// The box is 600 by 200 px, centered horizontally, with its top 240 px above the
				// bottom edge. At 1920x1080 that gives x = 660 and y = 840, leaving 40 px below
				// it.
				GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 200f), boxStyle);
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.Label("...Is she in there...? I should probably do what\nthe note said... I need to lock this thing.", messageStyle);
				// Clicking this button and pressing A both start Delay1. Delay1 clears collided,
				// which closes this box.
				if (GUILayout.Button("Lock It"))
				{
					StartCoroutine(this.Delay1());
				}

				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}

			if (talking2)
			{
				((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
				((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
				GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 200f), boxStyle);
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.Label("There's another key that wasn't here before. \nIt's labeled 'Master'.", messageStyle);
				if (GUILayout.Button("Take It"))
				{
					StartCoroutine(this.Delay2());
				}

				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}
		}

		/// <summary>
		/// Closes the first door and waits 1 s. It then swaps that door's scripts so the door can
		/// be rammed and plays a shuffle sound. After 2 s more it starts Banging alongside a scream
		/// and tension audio, and at 4.2 s it returns control and switches doors 2 and 3 to
		/// unlocked locked-door scripts.
		/// </summary>
		public virtual IEnumerator CoffinShake()
		{
			((OpenableDoor)otherDoor1.GetComponent(typeof(OpenableDoor))).open = false;
			yield return new WaitForSeconds(1f);
			((OpenableDoor)otherDoor1.GetComponent(typeof(OpenableDoor))).enabled = false;
			((RammableDoor2)otherDoor1.GetComponent(typeof(RammableDoor2))).enabled = true;
			((AudioSource)coffinShuffle.GetComponent(typeof(AudioSource))).Play();
			yield return new WaitForSeconds(2f);
			// Banging is started without waiting on it, so the bangs keep going after control
			// returns at 4.2 s.
			StartCoroutine(this.Banging());
			((AudioSource)coffinScream.GetComponent(typeof(AudioSource))).Play();
			yield return new WaitForSeconds(0.2f);
			((AudioSource)tension.GetComponent(typeof(AudioSource))).Play();
			yield return new WaitForSeconds(1f);
			// Hides and locks the cursor again, since the mouse path had freed it.
			bangTime = false;
			Cursor.visible = false;
			Screen.lockCursor = true;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
			((ThisDoor)otherDoor2.GetComponent(typeof(ThisDoor))).enabled = false;
			((LockedDoor1)otherDoor2.GetComponent(typeof(LockedDoor1))).enabled = true;
			((LockedDoor1)otherDoor2.GetComponent(typeof(LockedDoor1))).hasKey = true;
			((LockedDoor1)otherDoor2.GetComponent(typeof(LockedDoor1))).tempLock = false;
			((ThisDoor)otherDoor3.GetComponent(typeof(ThisDoor))).enabled = false;
			((LockedDoor1)otherDoor3.GetComponent(typeof(LockedDoor1))).enabled = true;
			((LockedDoor1)otherDoor3.GetComponent(typeof(LockedDoor1))).hasKey = true;
			((LockedDoor1)otherDoor3.GetComponent(typeof(LockedDoor1))).tempLock = false;
		}

		/// <summary>
		/// The take-key prompt appears 1 s after the lock sound.
		/// </summary>
		public virtual IEnumerator KeyDelay()
		{
			yield return new WaitForSeconds(1f);
			talking2 = true;
		}

		/// <summary>
		/// Plays seven bangs spaced 1.4 s apart, about 8.4 s in total. It then moves the chaser to
		/// myrtlePos and, after 0.1 s, switches on chase mode: pathfinding, faster walk, kill
		/// ability, chase music, the exit win zone and the hall collider.
		/// </summary>
		public virtual IEnumerator Banging()
		{
			((Animation)coffinLid.GetComponent(typeof(Animation))).Play("bang");
			((AudioSource)coffinBang.GetComponent(typeof(AudioSource))).Play();
			yield return new WaitForSeconds(1.4f);
			((Animation)coffinLid.GetComponent(typeof(Animation))).Play("bang");
			((AudioSource)coffinBang.GetComponent(typeof(AudioSource))).Play();
			((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = true;
			yield return new WaitForSeconds(1.4f);
			((Animation)coffinLid.GetComponent(typeof(Animation))).Play("bang");
			((AudioSource)coffinBang.GetComponent(typeof(AudioSource))).Play();
			yield return new WaitForSeconds(1.4f);
			((Animation)coffinLid.GetComponent(typeof(Animation))).Play("bang");
			((AudioSource)coffinBang.GetComponent(typeof(AudioSource))).Play();
			yield return new WaitForSeconds(1.4f);
			((Animation)coffinLid.GetComponent(typeof(Animation))).Play("bang");
			((AudioSource)coffinBang.GetComponent(typeof(AudioSource))).Play();
			yield return new WaitForSeconds(1.4f);
			((Animation)coffinLid.GetComponent(typeof(Animation))).Play("bang");
			((AudioSource)coffinBang.GetComponent(typeof(AudioSource))).Play();
			yield return new WaitForSeconds(1.4f);
			((Animation)coffinLid.GetComponent(typeof(Animation))).Play("bang");
			((AudioSource)coffinBang.GetComponent(typeof(AudioSource))).Play();
			// This lerp runs once, so the lid turns only part of the way toward target. At 60 fps
			// the factor is about 16/60, roughly 0.27.
			coffinLid.transform.rotation = Quaternion.Lerp(coffinLid.transform.rotation, target, Time.deltaTime * 16f);
			otherTrigger.transform.position = myrtlePos.transform.position;
			// The chaser is placed before it is activated, so it appears at myrtlePos.
			otherTrigger.SetActive(true);
			((Myrtle)otherTrigger.GetComponent(typeof(Myrtle))).screamTime = true;
			yield return new WaitForSeconds(0.1f);
			((ActivateFlicker)flashlight.GetComponent(typeof(ActivateFlicker))).flicker = true;
			((Myrtle)otherTrigger.GetComponent(typeof(Myrtle))).enabled = false;
			((SeeMyrtle)Camera.main.GetComponent(typeof(SeeMyrtle))).finalChase = true;
			((SeeMyrtle)Camera.main.GetComponent(typeof(SeeMyrtle))).closeDist = 2;
			((AIPath)otherTrigger.GetComponent(typeof(AIPath))).enabled = true;
			((AIPath)otherTrigger.GetComponent(typeof(AIPath))).speed = 2.8f;
			((Animation)otherTrigger.GetComponent(typeof(Animation)))["jillison_walk"].speed = 2f;
			((MyrtleSpawn)otherTrigger.GetComponent(typeof(MyrtleSpawn))).canKill = true;
			((AudioSource)tension.GetComponent(typeof(AudioSource))).Stop();
			((AudioSource)chaseMusic.GetComponent(typeof(AudioSource))).Play();
			((WinGame)exitZone.GetComponent(typeof(WinGame))).canWin = true;
			((FinalChase)otherTrigger.GetComponent(typeof(FinalChase))).canCount = true;
			hallCollider.SetActive(true);
			((LockedDoor1)otherDoor4.GetComponent(typeof(LockedDoor1))).hasKey = true;
			// The chaser's speakTime flag is set 6 s after the chase starts.
			yield return new WaitForSeconds(6f);
			((Myrtle)otherTrigger.GetComponent(typeof(Myrtle))).speakTime = true;
		}

		/// <summary>
		/// The 0.04 s wait puts the state change in a later frame than the input that triggered it.
		/// doneTalking1 makes the lock happen only once.
		/// </summary>
		public virtual IEnumerator Delay1()
		{
			yield return new WaitForSeconds(0.04f);
			collided = false;
			doneTalking1 = true;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(lockSound);
			myrtleTrigger.SetActive(true);
			// KeyDelay then sets talking2, which opens the second prompt.
			StartCoroutine(this.KeyDelay());
			secretNote.SetActive(false);
		}

		/// <summary>
		/// Closes the take-key prompt and hands off to CoffinShake.
		/// </summary>
		public virtual IEnumerator Delay2()
		{
			yield return new WaitForSeconds(0.04f);
			talking2 = false;
			StartCoroutine(this.CoffinShake());
			// bangTime keeps controls off now that talking2 no longer does.
			bangTime = true;
		}

		public virtual IEnumerator PressedADelay()
		{
			yield return new WaitForSeconds(0.06f);
			pressedA = true;
		}

		public virtual void Main()
		{
		}
}
