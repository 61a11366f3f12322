/*
 * Checks the motor values the game writes to GamePad under the Vibration preference in
 * PlayerPrefs. Each test sets that preference before Level.Build and hides Myrtle. It then moves
 * objects, sets flags or pauses, and reads GamePad.RightMotor and LeftMotor after stepping frames.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class RumbleTests : Play
{
	[Fact]
	public void The_pad_gets_the_motor_values_while_vibration_is_on_and_none_when_off()
	{
		PlayerPrefs.SetInt("Vibration", 1);
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		VibrationTest near = Make("Near Thing").AddComponent<VibrationTest>();
		// With divideBy 1, the test expects 0.1 on the right motor with the object 10 units away
		// and 0.26 at 2 units.
		near.linda = l.player; near.flashlight = l.flashlight; near.divideBy = 1;
		near.transform.position = l.player.transform.position + new Vector3(0, 0, 10);
		Host.Step(3);
		Assert.True(l.flashlight.GetComponent<XInputTestCS>().vibrationOn);
		Assert.Equal(0.1f, GamePad.RightMotor, 0.001);
		near.transform.position = l.player.transform.position + new Vector3(0, 0, 2);
		Host.Step(2);
		Assert.Equal(0.26f, GamePad.RightMotor, 0.001);
		Object.Destroy(near);
		Host.Step();
		// The motor is set to 0.2 after the test object is gone, so the check after the pause
		// shows that value put back.
		l.flashlight.GetComponent<XInputTestCS>().rightMotor = 0.2f;

		// Tab pauses: the motor is expected at 0 while paused, and toggling "Vibration (360)" in
		// Settings writes 0 to the preference.
		Host.Tap(KeyCode.Tab);
		Host.Step(2);
		Assert.Equal(0, GamePad.RightMotor);
		Host.Click("Settings");
		Assert.True(Host.Click("Vibration (360)"));
		Host.Click("Back");
		Host.Click("Continue");
		Host.Step(3);
		Assert.Equal(0, PlayerPrefs.GetInt("Vibration"));
		Assert.False(l.flashlight.GetComponent<XInputTestCS>().vibrationOn);
		Assert.Equal(0.2f, l.flashlight.GetComponent<XInputTestCS>().rightMotor, 0.001); // restored after the pause
		Assert.Equal(0, GamePad.RightMotor);
	}

	/// <summary>
	/// Runs with vibration on and off; the expected peak is 0.4 times the setting, so 0 when it is
	/// off.
	/// </summary>
	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void Flickering_rumbles_the_pad_after_two_seconds_only_while_vibration_is_on(int vibration)
	{
		PlayerPrefs.SetInt("Vibration", vibration);
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		Host.Step(2);
		l.flashlight.GetComponent<ActivateFlickerEXTENDED>().flicker = true;
		// Nothing is expected 1.9 seconds after flicker is set; the peak of the next 12 frames
		// must catch the rumble that starts at two seconds.
		Host.Seconds(1.9f);
		Assert.Equal(0, GamePad.RightMotor);
		float most = 0;
		for (int frame = 0; frame < 12; frame++) { Host.Step(); most = System.Math.Max(most, GamePad.RightMotor); }
		Assert.Equal(0.4f * vibration, most);
	}

	[Fact]
	public void In_the_v_room_the_slam_rumbles_and_the_surge_swells_the_pad()
	{
		PlayerPrefs.SetInt("Vibration", 1);
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		GameObject zone = Make("V Room", typeof(AudioSource));
		zone.transform.position = new Vector3(0, 1, 30);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		DoorSlamTrigger slam = zone.AddComponent<DoorSlamTrigger>();
		slam.player = l.player; slam.flashlight = l.flashlight.GetComponent<Light>();
		slam.door = slam.theDoor = Make("V Room Door", typeof(Animation), typeof(AudioSource), typeof(BoxCollider));
		slam.door.AddComponent<OpenableDoorEXTENDED>().player = l.player;
		new GameObject("door", typeof(BoxCollider)).transform.SetParent(slam.door.transform, false);
		slam.door.AddComponent<LockedDoor1EXTENDED>().enabled = false;
		slam.ambienceCtrlr = Make("Ambience", typeof(VRoomAmbience));
		slam.ambienceCtrlr.GetComponent<VRoomAmbience>().enabled = false;
		// The swell period the comment at the end refers to.
		slam.vibrationInterval2 = 0.5f;
		Wire(slam);
		Host.Step(2);
		// Moving the player into the zone at z 30 starts the slam, which is expected to play
		// door_slam at speed 1.4 and set both motors to 0.2.
		l.player.transform.position = zone.transform.position;
		Host.Seconds(0.4f);
		Assert.Contains("door_slam", Host.animations);
		Assert.Equal(1.4f, slam.door.GetComponent<Animation>()["door_slam"].speed);
		Assert.Equal(0.2f, GamePad.LeftMotor);
		Assert.Equal(0.2f, GamePad.RightMotor);
		Host.Seconds(0.6f);
		Assert.True(slam.door.GetComponent<LockedDoor1EXTENDED>().enabled);
		Assert.True(Host.Until(() => slam.timeToVibrate2, 40));
		Host.Step(2);
		float low = 1, high = 0;
		// Over 120 frames the right motor is expected to stay at about 0.2 and to swell to between
		// 0.225 and 0.26.
		for (int i = 0; i < 120; i++) { Host.Step(); low = System.Math.Min(low, GamePad.RightMotor); high = System.Math.Max(high, GamePad.RightMotor); }
		Assert.InRange(low, 0.2f, 0.21f);
		Assert.InRange(high, 0.225f, 0.26f); // swells for half a second at a time
	}
}
