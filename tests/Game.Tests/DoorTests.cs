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

	static T Openable<T>(GameObject hinge, Level l) where T : MonoBehaviour
	{
		T door = hinge.AddComponent<T>();
		Boo.Lang.Runtime.RuntimeServices.SetProperty(door, "player", l.player);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(door, "openSound", Clip("door_open"));
		Boo.Lang.Runtime.RuntimeServices.SetProperty(door, "closeSound", Clip("door_close"));
		return door;
	}

	[Fact]
	public void J09_a_door_opens_and_closes_with_its_sounds_and_a_locked_one_needs_its_key()
	{
		Level l = Level.Build(false);
		GameObject hinge = Door("Kitchen Door", new Vector3(0, 1, 1));
		OpenableDoor door = Openable<OpenableDoor>(hinge, l);
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Seconds(2);
		Assert.Equal(90, hinge.transform.localEulerAngles.z, 5.0);
		Assert.Contains("door_open", Host.played);
		Host.Tap("mouse0");
		Host.Seconds(2);
		Assert.Equal(0, hinge.transform.localEulerAngles.z, 5.0);
		Assert.Contains("door_close", Host.played);

		GameObject cellar = Door("Cellar Door", new Vector3(0, 1, 1));
		Object.Destroy(hinge);
		OpenableDoor cellarDoor = Openable<OpenableDoor>(cellar, l);
		cellarDoor.enabled = false;
		LockedDoor1 locked = cellar.AddComponent<LockedDoor1>();
		locked.player = l.player; locked.lockedSound = Clip("rattle"); locked.unlockSound = Clip("unlock");
		GameObject key = new GameObject("Key");
		key.AddComponent<BoxCollider>().isTrigger = true;
		key.AddComponent<KeyScript>().theDoor = cellar;
		key.transform.position = new Vector3(0, 1, 30);
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Seconds(1);
		Assert.Contains("rattle", Host.played);
		Assert.Equal(0, cellar.transform.localEulerAngles.z, 1.0);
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
	public void A_jammed_door_opens_after_enough_ramming(int kind)
	{
		bool chase = kind > 0;
		Level l = Level.Build(kind == 2);
		GameObject hinge = Door("Jammed Door", new Vector3(0, 1, 2.5f));
		hinge.GetComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		Openable<OpenableDoor2>(hinge, l).enabled = false;
		Transform start = new GameObject("Ram Start").transform, end = new GameObject("Ram End").transform;
		start.position = new Vector3(0, 1, 0); end.position = new Vector3(0, 1, 3);
		MonoBehaviour ram;
		if (kind == 1)
		{
			RammableDoor2 final = hinge.AddComponent<RammableDoor2>();
			final.player = l.player.transform; final.ramStart = start; final.ramEnd = end; final.requiredForce = 2; final.ramSound = Clip("thud");
			final.myrtle = l.myrtle;
			ram = final;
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
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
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
		radio.transform.position = l.player.transform.position;
		radio.AddComponent<BoxCollider>().isTrigger = true;
		RadioVoice1 voice = radio.AddComponent<RadioVoice1>();
		voice.player = l.player; voice.cellarDoor = cellar; voice.theMessage = "...the cellar...";
		Host.Seconds(7);
		Assert.True(Host.Shows("...the cellar..."));
		Host.Click("Continue");
		Host.Step();
		Assert.Contains("unlock", Host.played);
		Assert.True(cellar.GetComponent<OpenableDoor>().enabled);
		Assert.Null(cellar.GetComponent<LockedDoor1>());
	}
}
