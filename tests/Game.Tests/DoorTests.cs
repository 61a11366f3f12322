/*
 * Tests doors of every kind by simulated clicks, key presses and waits, reading hinge angles,
 * played sounds and page calls. Covered are the plain open and close, the locked door and its key,
 * jammed doors opened by ramming, the story door's collider while swinging, radio messages that
 * unlock doors, and the story hallway's sign and exit lock. Door builds the hinge with its trigger
 * zone and "door" leaf. Openable attaches any door script and sets its player and sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DoorTests : Play
{
	// A door as the scenes hold it: the hinge with its trigger zone, audio and scripts, and the
	// "door" leaf with its collider.
	static GameObject Door(string name, Vector3 at)
	{
		GameObject hinge = new GameObject(name, typeof(AudioSource));
		hinge.transform.position = at;
		hinge.AddComponent<BoxCollider>().isTrigger = true;
		hinge.GetComponent<BoxCollider>().size = new Vector3(3, 3, 3);
		GameObject leaf = new GameObject("door", typeof(BoxCollider));
		leaf.transform.SetParent(hinge.transform, false);
		return hinge;
	}

	/// <summary>
	/// The fields are set by name through the Boo runtime, so one helper serves each door script
	/// type that has player, openSound and closeSound members.
	/// </summary>
	static T Openable<T>(GameObject hinge, Level l) where T : MonoBehaviour
	{
		T door = hinge.AddComponent<T>();
		Boo.Lang.Runtime.RuntimeServices.SetProperty(door, "player", l.player);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(door, "openSound", Clip("door_open"));
		Boo.Lang.Runtime.RuntimeServices.SetProperty(door, "closeSound", Clip("door_close"));
		return door;
	}

	[Fact]
	public void A_door_opens_and_closes_with_its_sounds_and_a_locked_one_needs_its_key()
	{
		Level l = Level.Build(false);
		GameObject hinge = Door("Kitchen Door", new Vector3(0, 1, 1));
		OpenableDoor door = Openable<OpenableDoor>(hinge, l);
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Seconds(2);
		// The hinge turns around local z: 90 degrees, give or take 5, means open and 0 means shut.
		Assert.Equal(90, hinge.transform.localEulerAngles.z, 5.0);
		Assert.Contains("door_open", Host.played);
		Host.Tap("mouse0");
		Host.Seconds(2);
		Assert.Equal(0, hinge.transform.localEulerAngles.z, 5.0);
		Assert.Contains("door_close", Host.played);

		// The cellar door stands where the first door stood. Destroying the first hinge leaves
		// only the cellar's trigger to answer the next tap.
		GameObject cellar = Door("Cellar Door", new Vector3(0, 1, 1));
		Object.Destroy(hinge);
		OpenableDoor cellarDoor = Openable<OpenableDoor>(cellar, l);
		cellarDoor.enabled = false;
		LockedDoor1 locked = cellar.AddComponent<LockedDoor1>();
		locked.player = l.player; locked.lockedSound = Clip("rattle"); locked.unlockSound = Clip("unlock");
		GameObject key = new GameObject("Key");
		key.AddComponent<BoxCollider>().isTrigger = true;
		key.AddComponent<KeyScript>().theDoor = cellar;
		// The key starts at z 30, away from the player, so the first tap finds the door locked:
		// the rattle plays and the angle stays 0.
		key.transform.position = new Vector3(0, 1, 30);
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Seconds(1);
		Assert.Contains("rattle", Host.played);
		Assert.Equal(0, cellar.transform.localEulerAngles.z, 1.0);
		// Moving the key onto the player and pressing return picks it up, which destroys the key
		// object. After that the tap unlocks the door, and LockedDoor1 is gone once it opens.
		key.transform.position = l.player.transform.position;
		Host.Step();
		Host.Tap("return");
		Assert.True(key == null);
		Host.Tap("mouse0");
		Host.Seconds(2);
		Assert.Contains("unlock", Host.played);
		Assert.Equal(90, cellar.transform.localEulerAngles.z, 5.0);
		Assert.True(locked == null);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void A_jammed_door_opens_after_enough_ramming(int kind)
	{
		// kind picks the door script and level. 0 is RammableDoor and 1 is RammableDoor2, both in
		// the base level. 2 is RammableDoor2EXTENDED and 3 is RammableDoorEXTENDED, both in the
		// story level. For example, kind 2 gives chase true and Build(true), so the prompt must
		// contain "jammed!".
		bool chase = kind == 1 || kind == 2;
		Level l = Level.Build(kind >= 2);
		GameObject hinge = Door("Jammed Door", new Vector3(0, 1, 2.5f));
		hinge.GetComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		Openable<OpenableDoor2>(hinge, l).enabled = false;
		Transform start = new GameObject("Ram Start").transform, end = new GameObject("Ram End").transform;
		// The ram runs from z 0 to z 3 through the door at z 2.5. The player is then placed at z
		// 1.8, between those points.
		start.position = new Vector3(0, 1, 0); end.position = new Vector3(0, 1, 3);
		MonoBehaviour ram;
		if (kind == 1)
		{
			RammableDoor2 final = hinge.AddComponent<RammableDoor2>();
			final.player = l.player.transform; final.ramStart = start; final.ramEnd = end; final.requiredForce = 2; final.ramSound = Clip("thud");
			final.myrtle = l.myrtle;
			ram = final;
		}
		else if (kind == 3)
		{
			RammableDoorEXTENDED story = hinge.AddComponent<RammableDoorEXTENDED>();
			story.player = l.player.transform; story.ramStart = start; story.ramEnd = end; story.requiredForce = 2; story.ramSound = Clip("thud");
			ram = story;
		}
		else if (!chase)
		{
			RammableDoor plain = hinge.AddComponent<RammableDoor>();
			plain.player = l.player.transform; plain.ramStart = start; plain.ramEnd = end; plain.requiredForce = 2; plain.ramSound = Clip("thud");
			plain.firstDoor = true; // the second cellar door earns the page's badge
			ram = plain;
		}
		else
		{
			RammableDoor2EXTENDED final = hinge.AddComponent<RammableDoor2EXTENDED>();
			final.player = l.player.transform; final.ramStart = start; final.ramEnd = end; final.requiredForce = 2; final.ramSound = Clip("thud");
			final.myrtle = l.myrtle;
			ram = final;
		}
		Host.Step(2);
		l.player.transform.position = new Vector3(0, 1, 1.8f);
		Host.Step(2);
		Host.Tap("mouse0");
		Assert.True(Host.Shows(chase ? "jammed!" : "It's jammed"));
		Host.Click("Continue");
		Host.Seconds(1.2f);
		// Each push holds space for 2.5 seconds, then releases it for 0.5 seconds, so six pushes
		// can take up to 18 seconds. The loop stops early once the ram script has destroyed
		// itself, which == null detects.
		for (int push = 0; push < 6 && ram != null; push++)
		{
			Host.Press("space");
			Host.Seconds(2.5f);
			Host.Release("space");
			Host.Seconds(0.5f);
		}
		Assert.Contains("thud", Host.played);
		Host.Seconds(1);
		Assert.True(ram == null);
		Assert.True(hinge.transform.localEulerAngles.z > 20); // left as far as it swung before OpenableDoor2 went
		// Player control is back once the door has given way.
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		// Only kind 0, the plain RammableDoor with firstDoor set, may submit the Forced Entry
		// stat; every other kind must not.
		Assert.Equal(kind == 0, Host.PageCalls.Contains("kongregate.stats.submit(Forced Entry, 1)"));
	}

	[Fact]
	public void The_story_door_drops_its_collider_only_while_it_swings()
	{
		Level l = Level.Build(true);
		GameObject hinge = Door("Hall Door", new Vector3(0, 1, 1));
		Openable<OpenableDoorEXTENDED>(hinge, l);
		Collider leaf = hinge.transform.Find("door").GetComponent<Collider>();
		Host.Step(2);
		Host.Tap("mouse0");
		// Once the swing passes 30 degrees and one more frame runs, the leaf's collider must be
		// off. Three seconds later, with the swing over, it must be on again.
		Assert.True(Host.Until(() => hinge.transform.localEulerAngles.z > 30, 3));
		Host.Step();
		Assert.False(leaf.enabled);
		Host.Seconds(3);
		Assert.True(leaf.enabled);
	}

	[Fact]
	public void The_radio_message_unlocks_the_cellar()
	{
		Level l = Level.Build(false);
		GameObject cellar = Door("Cellar Door", new Vector3(0, 1, 20));
		Openable<OpenableDoor>(cellar, l).enabled = false;
		LockedDoor1 locked = cellar.AddComponent<LockedDoor1>();
		locked.player = l.player; locked.unlockSound = Clip("unlock");
		GameObject radio = new GameObject("Radio Voice");
		// The radio trigger is placed on the player, and the message is checked after 7 seconds.
		radio.transform.position = l.player.transform.position;
		radio.AddComponent<BoxCollider>().isTrigger = true;
		RadioVoice1 voice = radio.AddComponent<RadioVoice1>();
		voice.player = l.player; voice.cellarDoor = cellar; voice.theMessage = "...the cellar...";
		Host.Seconds(7);
		Assert.True(Host.Shows("...the cellar..."));
		Host.Click("Continue");
		// One frame after Continue, the unlock sound has played, OpenableDoor is enabled and the
		// LockedDoor1 component is gone.
		Host.Step();
		Assert.Contains("unlock", Host.played);
		Assert.True(cellar.GetComponent<OpenableDoor>().enabled);
		Assert.Null(cellar.GetComponent<LockedDoor1>());
	}

	[Fact]
	public void Story_doors_lock_the_exit_show_the_sign_and_the_radios_unlock_doors()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		GameObject[] doors = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			doors[i] = Door("Hall Door " + i, new Vector3(40 + i * 5, 1, 40));
			Openable<OpenableDoorEXTENDED>(doors[i], l);
		}
		AttentionSignController attention = Make("Attention").AddComponent<AttentionSignController>();
		attention.door1 = doors[0]; attention.door2 = doors[1]; attention.door3 = doors[2];
		attention.door4 = doors[3]; attention.door5 = doors[4]; attention.door6 = doors[5];
		attention.sign = Make("Attention Sign");
		Host.Step(2);
		// With no door open the sign is hidden. With only the sixth door open it shows, and
		// opening the first door as well hides it again.
		Assert.False(attention.sign.activeSelf);
		doors[5].GetComponent<OpenableDoorEXTENDED>().open = true;
		Host.Step();
		Assert.True(attention.sign.activeSelf);
		doors[0].GetComponent<OpenableDoorEXTENDED>().open = true;
		Host.Step();
		Assert.False(attention.sign.activeSelf);

		GameObject exit = Make("Lock Exit", typeof(AudioSource));
		exit.transform.position = new Vector3(0, 1, 20);
		exit.AddComponent<BoxCollider>().isTrigger = true;
		LockExit lockExit = exit.AddComponent<LockExit>();
		lockExit.player = l.player; lockExit.flashlight = l.flashlight; lockExit.otherTrigger = Make("Other Exit", typeof(LockExit));
		Wire(lockExit);
		lockExit.exitLockBarPrompt.SetActive(false);
		// The exit trigger is built at z 20 and moved onto the player only after a frame, so the
		// player enters it while the game is running.
		Host.Step();
		exit.transform.position = l.player.transform.position;
		Host.Step(2);
		Assert.True(lockExit.exitLockBarPrompt.activeSelf);
		// Entering removes the LockExit from the other exit. After 3 seconds the bar-close
		// animation has run and the right motor is at 0.2; a second later the motor is back to 0
		// and the lockdown announcement is playing.
		Assert.Null(lockExit.otherTrigger.GetComponent<LockExit>());
		Host.Seconds(3);
		Assert.Contains("exit_bar_close", Host.animations);
		Assert.Equal(0.2f, l.flashlight.GetComponent<XInputTestCS>().rightMotor);
		Host.Seconds(1);
		Assert.Equal(0, l.flashlight.GetComponent<XInputTestCS>().rightMotor);
		Assert.True(lockExit.lockDownAnnouncement.isPlaying);

		GameObject cellar = doors[2], other = doors[3];
		cellar.GetComponent<OpenableDoorEXTENDED>().enabled = other.GetComponent<OpenableDoorEXTENDED>().enabled = false;
		cellar.AddComponent<LockedDoor1EXTENDED>().unlockSound = Clip("unlock");
		other.AddComponent<LockedDoor1EXTENDED>();
		GameObject radio = Make("Radio Zone");
		radio.AddComponent<BoxCollider>().isTrigger = true;
		radio.transform.position = new Vector3(0, 1, 60);
		RadioVoice1EXTENDED voice = radio.AddComponent<RadioVoice1EXTENDED>();
		voice.player = l.player; voice.cellarDoor = cellar; voice.theMessage = "Go to the cellar.";
		// Both radio scripts sit on one zone. After 6.6 seconds the message shows and the other
		// door is already unlocked, while the cellar opens only after Continue.
		RadioVoice2EXTENDED voice2 = radio.AddComponent<RadioVoice2EXTENDED>();
		voice2.player = l.player; voice2.otherDoor = other;
		Host.Step();
		radio.transform.position = l.player.transform.position;
		Host.Seconds(6.6f);
		Assert.True(Host.Shows("Go to the cellar."));
		Assert.True(other.GetComponent<OpenableDoorEXTENDED>().enabled);
		Assert.Null(other.GetComponent<LockedDoor1EXTENDED>());
		Host.Click("Continue");
		Host.Step();
		Assert.Contains("unlock", Host.played);
		Assert.True(cellar.GetComponent<OpenableDoorEXTENDED>().enabled);
	}
}
