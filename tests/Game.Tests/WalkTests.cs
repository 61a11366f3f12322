/*
 * Checks first-person movement on a built level: walking and running distances, head bob, footstep
 * clips, mouse look and inverted look, look settings copied onto another object, and kneeling into
 * a crawl. Each test pushes input through the host, advances time and checks transforms, flags and
 * the list of played clips.
 */
using UnityEngine;
using Xunit;

public class WalkTests : Play
{
	[Fact]
	public void The_player_walks_runs_turns_and_steps_sound()
	{
		Level l = Level.Build(false);
		Host.Step(2);
		Vector3 start = l.player.transform.position;
		// Head bob is switched on only here. The loop keeps the peak camera height across 60
		// single steps of walking forward.
		l.cam.GetComponent<CameraBob1>().scriptEnabled = true;
		Host.Press("Forward");
		float highest = 0;
		for (int i = 0; i < 60; i++) { Host.Step(); highest = System.Math.Max(highest, l.cam.transform.localPosition.y); }
		Assert.True(highest > 0.6f); // the camera bobs with the steps
		float walked = Vector3.Distance(start, l.player.transform.position);
		Assert.InRange(walked, 2.5f, 3.5f);
		Assert.Contains("step_wood", Host.played);
		Host.Press("Run");
		Host.Seconds(1);
		// Running adds 3.8 to 4.8 units in one second, against 2.5 to 3.5 units for the 60 walking
		// steps.
		Assert.InRange(Vector3.Distance(start, l.player.transform.position) - walked, 3.8f, 4.8f);
		Host.Release("Run");
		Host.Release("Forward");

		// Both axes at 1 for three steps turn the body 30 degrees and raise rotationY to 30, which
		// is 10 per step. The camera pitch then reads 330, that is -30, tilted up.
		Host.SetAxis("Mouse X", 1);
		Host.SetAxis("Mouse Y", 1);
		Host.Step(3);
		Host.SetAxis("Mouse X", 0);
		Host.SetAxis("Mouse Y", 0);
		Host.Step();
		Assert.Equal(30, l.player.transform.eulerAngles.y, 1.0);
		Assert.Equal(30, Camera.main.GetComponent<MouseLook>().rotationY, 1.0);
		Assert.Equal(330, l.cam.transform.localEulerAngles.x, 1.0); // looking up
	}

	[Fact]
	public void Invert_y_flips_the_look_and_nothing_turns_without_control()
	{
		Level l = Level.Build(false);
		PlayerPrefs.SetInt("Invert Y", 1);
		Host.Step(2);
		Host.SetAxis("Mouse Y", 1);
		Host.Step();
		// With Invert Y set, one step of Mouse Y at 1 gives -10 instead of +10. Clearing
		// canControl then holds it there.
		Assert.Equal(-10, Camera.main.GetComponent<MouseLook>().rotationY, 1.0);
		Camera.main.GetComponent<MouseLook>().canControl = false;
		Host.Step(3);
		Assert.Equal(-10, Camera.main.GetComponent<MouseLook>().rotationY, 1.0);
	}

	[Fact]
	public void The_look_on_another_object_follows_the_camera_and_floors_change_the_steps()
	{
		Level l = Level.Build(false);
		GameObject other = new GameObject("Crawling Linda", typeof(MouseLook));
		// CheckMouseLook should copy sensitivityX and canControl from the camera's look to this
		// object's look.
		other.AddComponent<CheckMouseLook>().mainCam = l.cam;
		Footsteps3 floor = l.cam.GetComponent<Footsteps3>();
		floor.carpetSounds = new[] { Clip("carpet") };
		floor.hardFloorSounds = new[] { Clip("tiles") };
		Host.Step(2);
		l.cam.GetComponent<MouseLook>().sensitivityX = 4;
		Camera.main.GetComponent<MouseLook>().canControl = false;
		Host.Press("Forward");
		Host.Seconds(0.5f);
		Assert.Equal(4, other.GetComponent<MouseLook>().sensitivityX);
		Assert.False(other.GetComponent<MouseLook>().canControl);
		Assert.Contains("carpet", Host.played);
		// Switching the flags from carpet to hard floor changes which clip array the steps draw
		// from.
		floor.onCarpet = false; floor.onHardFloor = true;
		Host.Seconds(1);
		Assert.Contains("tiles", Host.played);

		GameObject feet = new GameObject("Feet", typeof(AudioSource), typeof(SphereCollider));
		Footsteps steps = feet.AddComponent<Footsteps>();
		steps.footsteps = new[] { Clip("grass") };
		steps.footsteps2 = new[] { Clip("boards") };
		// Once the feet enter this Wood-tagged trigger, the boards clip should play and onWood
		// should turn true.
		GameObject boards = new GameObject("Porch") { tag = "Wood" };
		boards.transform.position = new Vector3(0, 0, 5);
		boards.AddComponent<BoxCollider>().isTrigger = true;
		Host.Step();
		feet.transform.position = boards.transform.position;
		Host.Seconds(0.2f);
		Assert.Contains("boards", Host.played);
		Assert.True(steps.onWood);
	}

	[Fact]
	public void Kneeling_down_lowers_the_player_and_starts_the_crawl()
	{
		Level l = Level.Build(true);
		GameObject zone = new GameObject("Kneel Zone");
		zone.transform.position = new Vector3(0, 1, 1);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.GetComponent<BoxCollider>().size = new Vector3(3, 3, 3);
		KneelDown kneel = zone.AddComponent<KneelDown>();
		kneel.linda = l.player.transform;
		kneel.newPos = new GameObject("Kneel Spot").transform;
		// The spot is one unit past the zone's centre on z. After the tap, the player should pass
		// z = 1.3 on the way there, with control taken away.
		kneel.newPos.position = new Vector3(0, 0.5f, 2);
		kneel.devinCryingSound = new GameObject("Crying", typeof(Animation)).AddComponent<AudioSource>();
		kneel.crawlSound = new GameObject("Crawl").AddComponent<AudioSource>();
		kneel.crawlSound.clip = Clip("crawl", 5);
		kneel.promptObject = new GameObject("Prompt", typeof(BarrierEXTENDED));
		kneel.promptObject.GetComponent<BarrierEXTENDED>().enabled = false;
		kneel.turnSpeed = 1;
		kneel.damping = 5;
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Seconds(3.5f);
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		Assert.True(l.player.transform.position.z > 1.3f);
		Assert.Contains("crawl", Host.played);
		Host.Seconds(1);
		Assert.True(kneel.promptObject.GetComponent<BarrierEXTENDED>().collided);

		// A y of 2 over 10 steps should give 20 degrees of yaw, 2 per step.
		rotate spinner = new GameObject("Fan").AddComponent<rotate>();
		spinner.y = 2;
		Host.Step(10);
		Assert.Equal(20, spinner.transform.eulerAngles.y, 1.0);
	}
}
