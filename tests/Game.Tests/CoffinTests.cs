/*
 * Drives the three coffin sequences through simulated input and time. There is the base-game lock,
 * key and chase; the coffin room that locks its doors and opens the coffin; and the story version
 * of the lock. Each test builds its objects by hand, then steps frames and asserts on sounds,
 * animations, enabled flags and positions. Sound and Door are shared builders: Sound gives an
 * AudioSource a clip of a chosen length, and Door gives a hinge with a trigger, a child "door"
 * collider and an OpenableDoor, with optional lock scripts.
 */
using UnityEngine;
using Xunit;

public class CoffinTests : Play
{
	/// <summary>
	/// Clips default to 2 seconds. The chase music is given 200 so that it can still be playing
	/// when the test checks it several seconds after it starts.
	/// </summary>
	static GameObject Sound(string name, float length = 2)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<AudioSource>().clip = new AudioClip(name, length);
		return g;
	}

	/// <summary>
	/// A locked door also gets ThisDoor and a LockedDoor1 with tempLock set, the latter disabled.
	/// The lock sequence is later checked to set hasKey on it and to disable ThisDoor.
	/// </summary>
	static GameObject Door(string name, Level l, bool locked)
	{
		GameObject door = new GameObject(name, typeof(AudioSource));
		door.transform.position = new Vector3(20, 1, 0);
		door.AddComponent<BoxCollider>().isTrigger = true;
		new GameObject("door", typeof(BoxCollider)).transform.SetParent(door.transform, false);
		door.AddComponent<OpenableDoor>().player = l.player;
		if (locked)
		{
			door.AddComponent<ThisDoor>();
			door.AddComponent<LockedDoor1>().player = l.player;
			door.GetComponent<LockedDoor1>().tempLock = true;
			door.GetComponent<LockedDoor1>().enabled = false;
		}
		return door;
	}

	[Fact]
	public void Lock_the_coffin_take_the_key_then_the_banging_and_the_chase_start()
	{
		Level l = Level.Build(false);
		l.myrtle.SetActive(false);
		l.myrtle.AddComponent<FinalChase>().player = l.player;
		l.myrtle.GetComponent<Myrtle>().speakSound = Clip("her_words");
		// canWin starts false, so the later assert that it is true proves the chase turned it on.
		l.exitZone.GetComponent<WinGame>().canWin = false;
		GameObject coffin = new GameObject("Coffin", typeof(AudioSource));
		// The coffin trigger is placed on the player, so the first mouse0 tap already reaches its
		// prompt.
		coffin.transform.position = l.player.transform.position;
		coffin.AddComponent<BoxCollider>().isTrigger = true;
		CoffinLock lockIt = coffin.AddComponent<CoffinLock>();
		lockIt.player = l.player.transform; lockIt.flashlight = l.flashlight; lockIt.exitZone = l.exitZone; lockIt.otherTrigger = l.myrtle;
		lockIt.lockSound = Clip("padlock");
		// myrtleTrigger and hallCollider start inactive while secretNote starts active. The lock
		// step is checked to switch myrtleTrigger on and secretNote off.
		lockIt.myrtleTrigger = new GameObject("Myrtle Trigger"); lockIt.myrtleTrigger.SetActive(false);
		lockIt.secretNote = new GameObject("Secret Note");
		lockIt.hallCollider = new GameObject("Hall Collider"); lockIt.hallCollider.SetActive(false);
		lockIt.coffinLid = new GameObject("Lid", typeof(Animation));
		lockIt.tension = Sound("tension"); lockIt.coffinBang = Sound("bang"); lockIt.coffinScream = Sound("coffin_scream");
		lockIt.coffinShuffle = Sound("shuffle"); lockIt.chaseMusic = Sound("chase_music", 200);
		lockIt.myrtlePos = new GameObject("Coffin Spot").transform;
		lockIt.myrtlePos.position = new Vector3(0, 1, 8);
		lockIt.otherDoor1 = Door("Cellar Door", l, false);
		// The cellar door's OpenableDoor2 and RammableDoor2 both start disabled, and its ram start
		// and end are the same transform. Taking the key has to enable RammableDoor2.
		lockIt.otherDoor1.AddComponent<OpenableDoor2>().enabled = false;
		RammableDoor2 jammed = lockIt.otherDoor1.AddComponent<RammableDoor2>();
		jammed.player = l.player.transform; jammed.myrtle = l.myrtle;
		jammed.ramStart = jammed.ramEnd = lockIt.otherDoor1.transform;
		jammed.enabled = false;
		lockIt.otherDoor2 = Door("Hall Door", l, true);
		lockIt.otherDoor3 = Door("Study Door", l, true);
		lockIt.otherDoor4 = Door("Front Door", l, true);
		Host.Step(2);

		Host.Tap("mouse0");
		Assert.True(Host.Shows("I need to lock this thing"));
		Assert.True(Host.Click("Lock It"));
		Host.Seconds(1.2f);
		Assert.Contains("padlock", Host.played);
		Assert.True(lockIt.myrtleTrigger.activeSelf);
		Assert.False(lockIt.secretNote.activeSelf);
		Assert.True(Host.Shows("labeled 'Master'"));
		// The 4.5 seconds after taking the key cover the shuffle and bang sounds, the door changes
		// and the return of player control.
		Assert.True(Host.Click("Take It"));
		Host.Seconds(4.5f);
		Assert.Contains("shuffle", Host.played);
		Assert.Contains("bang", Host.played);
		Assert.True(lockIt.otherDoor1.GetComponent<RammableDoor2>().enabled);
		Assert.True(lockIt.otherDoor2.GetComponent<LockedDoor1>().hasKey);
		Assert.False(lockIt.otherDoor2.GetComponent<ThisDoor>().enabled);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		// Until polls for up to 9 seconds and returns whether Myrtle became active in that time.
		Assert.True(Host.Until(() => l.myrtle.activeSelf, 9));
		Host.Seconds(0.2f);
		Assert.Contains("scream", Host.animations);
		Assert.True(Camera.main.GetComponent<SeeMyrtle>().finalChase);
		Assert.True(l.myrtle.GetComponent<AIPath>().enabled);
		Assert.True(l.exitZone.GetComponent<WinGame>().canWin);
		Assert.True(lockIt.chaseMusic.GetComponent<AudioSource>().isPlaying);
		// The check compares Myrtle's old and new distances to the player. It passes only if, one
		// second into the chase, she is closer than she was.
		Vector3 before = l.myrtle.transform.position;
		Host.Seconds(1);
		Assert.True(Vector3.Distance(before, l.player.transform.position) > Vector3.Distance(l.myrtle.transform.position, l.player.transform.position));
		Host.Seconds(5);
		Assert.Contains("her_words", Host.played);
	}

	[Fact]
	public void Entering_the_coffin_room_locks_its_doors_and_the_coffin_opens_and_shoots()
	{
		Level l = Level.Build(false);
		// Both doors start locked, with ThisDoor also disabled. Entering the room is checked to
		// disable OpenableDoor and enable LockedDoor1 and ThisDoor.
		GameObject door1 = Door("Door 1", l, true), door2 = Door("Door 2", l, true);
		door1.GetComponent<ThisDoor>().enabled = door2.GetComponent<ThisDoor>().enabled = false;
		GameObject room = new GameObject("Coffin Room");
		room.AddComponent<BoxCollider>().isTrigger = true;
		room.transform.position = new Vector3(0, 1, 30);
		CoffinTrigger trigger = room.AddComponent<CoffinTrigger>();
		trigger.door1 = door1; trigger.door2 = door2;
		trigger.otherTrigger = new GameObject("T1"); trigger.otherTrigger2 = new GameObject("T2");
		trigger.otherTrigger3 = new GameObject("T3"); trigger.otherTrigger4 = new GameObject("T4");
		// The four extra triggers start inactive. GameObject.Find only returns active objects, so
		// finding "T4" later shows that the room switched it on.
		foreach (GameObject t in new[] { trigger.otherTrigger, trigger.otherTrigger2, trigger.otherTrigger3, trigger.otherTrigger4 }) t.SetActive(false);
		CoffinOpen open = room.AddComponent<CoffinOpen>();
		open.coffinLid = new GameObject("Lid").transform;
		open.coffinKey = new GameObject("Coffin Key"); open.coffinKey.SetActive(false);
		CoffinShootScene shoot = room.AddComponent<CoffinShootScene>();
		shoot.coffin = new GameObject("Coffin", typeof(Animation));
		shoot.flashlight = l.flashlight.GetComponent<Light>(); shoot.blueLight = new GameObject("Blue Light"); shoot.blueLight.SetActive(false);
		Host.Step(2);
		// The room sits at z 30, away from the player; moving the player into it after two frames
		// sets off the whole sequence at once.
		l.player.transform.position = room.transform.position;
		Host.Step(2);
		Assert.False(door1.GetComponent<OpenableDoor>().enabled);
		Assert.True(door1.GetComponent<LockedDoor1>().enabled && door2.GetComponent<ThisDoor>().enabled);
		Assert.NotNull(GameObject.Find("T4"));
		// Comparing with == uses Unity's null check, which is true once the CoffinTrigger
		// component has been destroyed.
		Assert.True(trigger == null);
		Assert.True(open.coffinKey.activeSelf);
		// The lid is checked to have turned to 90 degrees around y, give or take 1, and the
		// flashlight's range to be 0 while the blue light is on.
		Assert.Equal(90, open.coffinLid.eulerAngles.y, 1.0);
		Assert.True(shoot.blueLight.activeSelf);
		Assert.Equal(0, shoot.flashlight.range);
		Host.Seconds(1.2f);
		// The camera's motion blur comes on within 1.2 seconds, at an amount of 0.38.
		Assert.True(Camera.main.GetComponent<MotionBlur>().enabled);
		Assert.Equal(0.38f, Camera.main.GetComponent<MotionBlur>().blurAmount);
	}

	[Fact]
	public void In_the_story_the_coffin_is_locked_its_key_taken_and_the_chase_starts()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		l.myrtle.AddComponent<FinalChaseEXTENDED>().player = l.player;
		l.myrtle.GetComponent<Myrtle>().speakSound = Clip("her_words");
		GameObject coffin = new GameObject("Coffin", typeof(AudioSource));
		coffin.transform.position = l.player.transform.position;
		coffin.AddComponent<BoxCollider>().isTrigger = true;
		CoffinLockEXTENDED lockIt = coffin.AddComponent<CoffinLockEXTENDED>();
		lockIt.player = l.player.transform; lockIt.flashlight = l.flashlight; lockIt.exitZone = l.exitZone; lockIt.otherTrigger = l.myrtle;
		// Story doors get ThisDoorEXTENDED, OpenableDoorEXTENDED and LockedDoor1EXTENDED, with no
		// trigger collider or position of their own.
		GameObject StoryDoor(string name)
		{
			GameObject door = new GameObject(name, typeof(AudioSource), typeof(ThisDoorEXTENDED));
			new GameObject("door", typeof(BoxCollider)).transform.SetParent(door.transform, false);
			door.AddComponent<OpenableDoorEXTENDED>().player = l.player;
			door.AddComponent<LockedDoor1EXTENDED>().player = l.player;
			return door;
		}
		lockIt.otherDoor1 = StoryDoor("Cellar Door");
		RammableDoor2EXTENDED jammed = lockIt.otherDoor1.AddComponent<RammableDoor2EXTENDED>();
		jammed.player = l.player.transform; jammed.myrtle = l.myrtle; jammed.ramStart = jammed.ramEnd = lockIt.otherDoor1.transform;
		jammed.enabled = false;
		lockIt.otherDoor2 = StoryDoor("Hall Door"); lockIt.otherDoor3 = StoryDoor("Study Door"); lockIt.otherDoor4 = StoryDoor("Front Door");
		lockIt.vRoomLockObj = new GameObject("V Room Lock", typeof(HaspsPrompt));
		// The next two lines use lockIt.myrtlePos and lockIt.keyObj, so Wire must have assigned
		// them; the key object is then hidden.
		Wire(lockIt);
		lockIt.myrtlePos.position = new Vector3(0, 1, 8);
		lockIt.keyObj.SetActive(false);
		Host.Step(2);
		Host.Tap("mouse0");
		Assert.True(Host.Click("Lock It"));
		// talking2 has to become true within 2 seconds of locking. By then myrtleTrigger is active
		// and the key prompt names 'V. Room 1'.
		Assert.True(Host.Until(() => lockIt.talking2, 2));
		Assert.True(lockIt.myrtleTrigger.activeSelf);
		Assert.True(Host.Shows("'V. Room 1'"));
		Assert.True(Host.Click("Take It"));
		// The story sequence is slower, so the wait for Myrtle is up to 20 seconds.
		Assert.True(Host.Until(() => l.myrtle.activeSelf, 20));
		Host.Seconds(0.2f);
		Assert.True(jammed.enabled);
		// The hall door is checked unlocked in story form: OpenableDoorEXTENDED enabled and
		// LockedDoor1EXTENDED disabled. The hasp prompt's hasKey1 flag is set and milesNote is
		// shown.
		Assert.True(lockIt.otherDoor2.GetComponent<OpenableDoorEXTENDED>().enabled);
		Assert.False(lockIt.otherDoor2.GetComponent<LockedDoor1EXTENDED>().enabled);
		Assert.True(lockIt.vRoomLockObj.GetComponent<HaspsPrompt>().hasKey1);
		Assert.True(lockIt.milesNote.activeSelf);
		Assert.True(Camera.main.GetComponent<SeeMyrtleEXTENDED>().finalChase);
		Assert.True(l.myrtle.GetComponent<AIPath>().enabled);
		Assert.True(l.myrtle.GetComponent<FinalChaseEXTENDED>().canCount);
		Assert.Contains("scream", Host.animations);
		Assert.True(l.exitZone.GetComponent<WinGameEXTENDED>().canWin);
		Host.Seconds(6);
		Assert.Contains("her_words", Host.played);
	}
}
