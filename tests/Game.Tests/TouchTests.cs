/*
 * Drives the touch controls through the test host. Each test builds its objects by hand, feeds
 * made-up Touch values or taps, advances simulated time, and then checks positions, flags and the
 * loaded scene. The first test uses one finger per control: move stick, look drag, then jump
 * button. Each finger ends before the next one begins.
 */
using UnityEngine;
using Xunit;

public class TouchTests : Play
{
	/// <summary>
	/// The delta defaults to zero, so only the Moved touch in the drag carries a movement delta.
	/// </summary>
	static Touch Finger(int id, TouchPhase phase, float x, float y, float dx = 0, float dy = 0) =>
		new Touch { fingerId = id, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };

	[Fact]
	public void The_stick_moves_a_drag_looks_and_the_jump_button_jumps()
	{
		GameObject player = new GameObject("Linda") { tag = "Player" };
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<CharacterController>();
		AndroidFPSMovement touch = player.AddComponent<AndroidFPSMovement>();
		touch.cameraPivot = new GameObject("Pivot").transform;
		touch.moveOutline = new GameObject("Outline").AddComponent<GUITexture>();
		touch.movePad = new GameObject("Pad").AddComponent<GUITexture>();
		touch.jumpButton = new GameObject("Jump").AddComponent<GUITexture>();
		// The button sits at 0.9, 0.1 of the screen, with an 80-pixel inset centred on it and zero
		// scale, so the inset alone is its hit area; finger 3 later presses its exact centre.
		touch.jumpButton.transform.position = new Vector3(0.9f, 0.1f, 0);
		touch.jumpButton.pixelInset = new Rect(-40, -40, 80, 80);
		touch.jumpButton.transform.localScale = Vector3.zero;
		Host.Step(2);

		Host.Touch(Finger(1, TouchPhase.Began, 200, 200));
		Host.Step();
		// Dragging the pad 100 pixels up for one second should carry the player 3 to 4.5 units
		// forward. The pad's y should follow the finger as a screen fraction, 300 divided by
		// Screen.height.
		Host.Touch(Finger(1, TouchPhase.Moved, 200, 300));
		Host.Seconds(1);
		Assert.InRange(player.transform.position.z, 3f, 4.5f);
		Assert.Equal(300f / Screen.height, touch.movePad.transform.position.y, 0.01);
		Host.Touch(Finger(1, TouchPhase.Ended, 200, 300));
		Host.Step();
		Host.Touch();

		Host.Touch(Finger(2, TouchPhase.Began, 1000, 400));
		Host.Step();
		Host.Touch(Finger(2, TouchPhase.Moved, 1030, 400, 30, 0));
		Host.Step();
		// This records the turn after one 30-pixel delta, so the stationary frames can be checked
		// against it.
		float turned = touch.rotationX;
		Host.Touch(Finger(2, TouchPhase.Stationary, 1030, 400));
		Host.Step(10);
		Assert.Equal(turned, touch.rotationX); // a finger held still stops the turn
		Host.Touch(Finger(2, TouchPhase.Ended, 1030, 400));
		Host.Seconds(1);
		Assert.Equal(touch.rotationX, player.transform.eulerAngles.y, 1.0);
		Assert.True(touch.rotationX > 5);

		Host.Touch(Finger(3, TouchPhase.Began, 0.9f * Screen.width, 0.1f * Screen.height));
		Host.Step();
		Host.Touch();
		Host.Step(10);
		Assert.True(player.transform.position.y > 1.5f);
	}

	[Fact]
	public void A_held_touch_on_the_pad_registers_and_the_light_turns_off()
	{
		TouchManager manager = new GameObject("Touch").AddComponent<TouchManager>();
		manager.touchPad = new GameObject("Pad").AddComponent<GUITexture>();
		manager.touchPad.transform.position = new Vector3(0.2f, 0.2f, 0);
		manager.touchPad.pixelInset = new Rect(-50, -50, 100, 100);
		LindaControlsAndroid controls = new GameObject("Linda").AddComponent<LindaControlsAndroid>();
		controls.Flashlight = new GameObject("Flashlight", typeof(Light));
		// A Began touch on the pad does not count yet; touchingPad is expected only once the same
		// finger reports Stationary.
		Host.Touch(Finger(1, TouchPhase.Began, 0.2f * Screen.width, 0.2f * Screen.height));
		Host.Step();
		Assert.False(manager.touchingPad);
		Host.Touch(Finger(1, TouchPhase.Stationary, 0.2f * Screen.width, 0.2f * Screen.height));
		Host.Step();
		Assert.True(manager.touchingPad);

		// The light component should be off as soon as the coroutine starts, before any step,
		// while lightOn clears by half a second later.
		controls.StartCoroutine("LightOff");
		Assert.False(controls.Flashlight.GetComponent<Light>().enabled);
		Host.Seconds(0.5f);
		Assert.False(controls.lightOn);
	}

	[Fact]
	public void The_touch_exit_ends_the_game_with_results()
	{
		Level l = Level.Build(false);
		Object.Destroy(l.exitZone.GetComponent<WinGame>());
		WinGameAndroid win = l.exitZone.AddComponent<WinGameAndroid>();
		win.myrtle = l.myrtle; win.chaseMusic = l.chaseMusic; win.finalSound = Clip("final");
		win.canWin = true;
		scenes["results"] = () => { new GameObject("Controls", typeof(GUIText)); new GameObject("Results", typeof(GUIText)); };
		scenes["menu"] = () => { };
		// With closeFloat at 120, the stored score should be 120 plus five times timeScore.
		Camera.main.GetComponent<SeeMyrtle>().closeFloat = 120;
		Host.Step(2);
		l.player.transform.position = l.exitZone.transform.position;
		Host.Step(2);
		// A tap in the exit zone should load results within 2.2 seconds and play the final clip;
		// once canExit turns true, a second tap loads the menu.
		Host.Tap("mouse0");
		Host.Seconds(2.2f);
		Assert.Equal("results", Application.loadedLevelName);
		Assert.True(Host.Until(() => win.canExit, 90));
		string shown = GameObject.Find("Results").GetComponent<GUIText>().text;
		Assert.Contains("Score: " + win.storeScore, shown);
		Assert.Equal(120 + win.timeScore * 5, win.storeScore);
		Assert.Contains("final", Host.played);
		Host.Tap("mouse0");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
