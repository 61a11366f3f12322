/*
 * Drives the game's in-world prompts with Host input and checks what each leaves behind. Each test
 * builds a level, places a prompt script on a trigger zone around the player or on an object Ahead
 * of the player, and steps two frames before any input. It then presses keys or clicks the buttons
 * the prompt draws, and checks player control, pausing, activated objects and played sounds. Some
 * tests first load a named level with an empty builder registered in scenes, so the scripts run
 * while that level name is the loaded one.
 */
using UnityEngine;
using Xunit;

public class PromptTests : Play
{
	[Fact]
	public void Walking_into_a_barrier_shows_its_message_and_continue_lets_the_player_go_on()
	{
		Level l = Level.Build(false);
		// The barrier sits 4 units ahead on z in the default 2-unit trigger cube, so holding
		// Forward walks the player into it before the Until limit runs out.
		Barrier barrier = Zone("Barrier", new Vector3(0, 1, 4)).AddComponent<Barrier>();
		barrier.player = l.player; barrier.theMessage = "I should find a way out.";
		barrier.activateObjectAfter = true;
		// The object starts inactive, so the activeSelf check after Continue shows that the
		// barrier turned it on.
		barrier.objectToActivate = new GameObject("Hallway Trigger");
		barrier.objectToActivate.SetActive(false);
		Host.Step(2);
		Host.Press("Forward");
		Assert.True(Host.Until(() => Host.Shows("I should find a way out."), 5));
		Host.Release("Forward");
		// While the message is up the player is expected to have no control; Continue gives it
		// back.
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		Assert.True(Host.Click("Continue"));
		Host.Step();
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		Assert.True(barrier.objectToActivate.activeSelf);
		// Unity's overloaded == makes a destroyed component compare equal to null, so this checks
		// that the barrier removed itself after Continue.
		Assert.True(barrier == null);

		l.myrtle.SetActive(false); // with her about, her gaze check gives pausing back
		// Placed at the player's current position, so the player is already inside this trigger
		// without moving.
		Barrier table = Zone("Key Under Table", l.player.transform.position).AddComponent<Barrier>();
		table.player = l.player; table.keyUnderTablePrompt = true; table.theMessage = "A key under the table.";
		table.key = Make("Key"); table.keyTakeSound = Clip("key_take");
		Assert.True(Host.Until(() => Host.Shows("A key under the table."), 3));
		// Pausing is expected to be off while the key prompt is open, and back on once the player
		// stands up.
		Assert.False(l.player.GetComponent<PauseMenu>().canPause);
		Assert.True(Host.Click("Take It"));
		Host.Seconds(1.1f); // the stand-up clip
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		Assert.True(l.player.GetComponent<PauseMenu>().canPause);
	}

	[Fact]
	public void Story_pickups_ask_and_each_button_does_what_it_says()
	{
		scenes["scene_2_extended"] = () => { };
		Host.Load("scene_2_extended");
		Level l = Level.Build(true);
		// The rose is on the wall at Sight reach while the radio's zone surrounds the player, so
		// both prompts are live at the same time.
		GameObject rose = Ahead("Rose");
		BlackRosePickup pickup = rose.AddComponent<BlackRosePickup>();
		pickup.player = l.player;
		pickup.doorSlamTrigger = new GameObject("Door Slam Trigger");
		pickup.doorSlamTrigger.SetActive(false);
		RadioPickup radio = Zone("Radio", l.player.transform.position).AddComponent<RadioPickup>();
		radio.player = l.player;
		radio.hallCollider = new GameObject("Hall Collider");
		radio.hallCollider.SetActive(false);
		Host.Step(2);

		// A click asks about the rose; No closes the question and leaves the rose in place.
		Host.Tap("mouse0");
		Assert.True(Host.Shows("Take it?"));
		Host.Click("No");
		Host.Step(3);
		Assert.True(rose.activeSelf);
		// The A button is expected to mark both pickups as collided, after which X takes the rose
		// and Take It takes the radio.
		Host.Tap("360_AButton");
		Assert.True(radio.collided && pickup.collided);
		Host.Tap("360_XButton");
		Host.Step(5);
		Assert.False(rose.activeSelf);
		Assert.True(pickup.doorSlamTrigger.activeSelf);
		Host.Click("Take It");
		Host.Step(5);
		Assert.False(radio.gameObject.activeSelf);
		Assert.True(radio.hallCollider.activeSelf);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
	}

	/// <summary>
	/// Runs once with the mouse and once with the pad.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void The_locked_chest_explains_itself_and_the_potion_ends_the_timed_game(bool pad)
	{
		scenes["scene_1"] = () => { };
		// The false argument makes the results buttons use the isGameJolt path instead of isKong.
		scenes["results"] = () => ResultsScene(false);
		Host.Load("scene_1");
		Level l = Level.Build(false);
		WoodenChest chest = Zone("Chest", l.player.transform.position).AddComponent<WoodenChest>();
		chest.player = l.player.transform;
		GameObject bottle = Ahead("Potion");
		Potion potion = bottle.AddComponent<Potion>();
		potion.player = l.player.transform; potion.myrtle = l.myrtle; potion.exit = l.exitZone; potion.chase = l.chaseMusic;
		// Both loops share the chase music's source, and the drink clip is named "gulp" so the
		// played list can show it later.
		potion.nearLoop = l.chaseMusic.GetComponent<AudioSource>(); potion.farLoop = potion.nearLoop; potion.fart = Clip("gulp", 1.5f);
		Host.Step(2);
		Host.Tap("return");
		Assert.True(Host.Shows("It's locked"));
		Host.Click("Continue");
		Host.Step();
		Assert.True(chest == null);

		// Clicking or pressing A at the potion is expected to set clickedAtPotion on the main
		// camera's SeeMyrtle and show the potion's question.
		Host.Tap(pad ? "360_AButton" : "mouse0");
		Assert.True(Camera.main.GetComponent<SeeMyrtle>().clickedAtPotion);
		Assert.True(Host.Shows("purple fluid"));
		// With the pad, the drinking press is a separate A tap 0.1 seconds after the one that
		// opened the question.
		if (pad) { Host.Seconds(0.1f); Host.Tap("360_AButton"); }
		else Assert.True(Host.Click("Drink It"));
		// Drinking is expected to set lastResort on the exit zone's WinGame, and six seconds later
		// the results level is loaded.
		Assert.True(l.exitZone.GetComponent<WinGame>().lastResort);
		Host.Seconds(6);
		Assert.Contains("gulp", Host.played);
		Assert.Equal("results", Application.loadedLevelName);
	}

	[Fact]
	public void The_card_reader_opens_its_door_and_the_morgue_passage_takes_the_player_through()
	{
		Level l = Level.Build(true);
		GameObject door = new GameObject("Morgue Door", typeof(AudioSource));
		new GameObject("door", typeof(BoxCollider)).transform.SetParent(door.transform, false);
		OpenableDoorEXTENDED openable = door.AddComponent<OpenableDoorEXTENDED>();
		openable.player = l.player;
		// The door script starts disabled, so the check after the swipe shows that the reader
		// enabled and opened it.
		openable.enabled = false;
		KeyCardReader reader = Ahead("Card Reader").AddComponent<KeyCardReader>();
		reader.player = l.player; reader.theDoor = door; reader.swipeSound = Clip("swipe");
		Host.Step(2);
		Assert.True(reader.isLooking);
		Host.Tap("mouse0");
		Assert.Contains("swipe", Host.played);
		Assert.True(openable.enabled && openable.open);

		// The reader is removed before the passage takes the same Ahead spot.
		Object.Destroy(reader.gameObject);
		MorgueEnter passage = Ahead("Morgue Exit").AddComponent<MorgueEnter>();
		passage.player = l.player;
		passage.destination = new GameObject("Beyond").transform;
		passage.destination.position = new Vector3(10, 1, 10);
		Host.Step(2);
		// With canClick still false the click leaves the player near x 0; once it is set, the same
		// click moves the player to the destination at x 10.
		Host.Tap("mouse0");
		Assert.Equal(0, l.player.transform.position.x, 1.0);
		passage.canClick = true;
		Host.Tap("mouse0");
		Assert.Equal(10, l.player.transform.position.x, 1.0);
	}

	[Fact]
	public void A_hasp_locked_door_refuses_with_its_sound_and_message()
	{
		scenes["scene_2_extended"] = () => { };
		Host.Load("scene_2_extended");
		Level l = Level.Build(true);
		HaspsPrompt door = Ahead("Hasp Door").AddComponent<HaspsPrompt>();
		door.player = l.player; door.lockedSound = Clip("locked"); door.delaySeconds = 0.5f;
		Host.Step(2);
		Host.Tap("mouse0");
		Assert.Contains("locked", Host.played);
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		// 0.6 seconds is past the 0.5-second delaySeconds, so the message is expected now and not
		// at the click.
		Host.Seconds(0.6f);
		Assert.True(Host.Shows("keeping this door"));
		Host.Click("Continue");
		Host.Seconds(0.5f);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		// The hasp door refuses without ever setting triggered.
		Assert.False(door.triggered);
	}

	[Fact]
	public void The_broken_card_reader_tells_why_and_the_pad_closes_it_after_its_delay()
	{
		Level l = Level.Build(true);
		BarrierEXTENDED2 reader = Ahead("Broken Reader").AddComponent<BarrierEXTENDED2>();
		reader.player = l.player; reader.theMessage = "It needs a key card."; reader.dontDestroyAfter = true;
		reader.activateObjectAfter = true; reader.objectToActivate = new GameObject("Hint"); reader.objectToActivate.SetActive(false);
		Host.Step(2);
		Host.Press("360_AButton");
		Host.Step();
		Assert.True(Host.Shows("It needs a key card."));
		Host.Release("360_AButton");
		Host.Step();
		Assert.True(reader.collided); // the press that opened it does not close it
		// The closing tap comes 0.1 seconds after the release, and the test expects that tap to
		// close the message.
		Host.Seconds(0.1f);
		Host.Tap("360_AButton");
		Host.Seconds(0.1f);
		Assert.False(reader.collided);
		Assert.True(reader.objectToActivate.activeSelf);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		// dontDestroyAfter keeps the reader in place, so a later click shows the same message
		// again.
		Host.Tap("mouse0");
		Assert.True(Host.Shows("It needs a key card."));
	}
}
