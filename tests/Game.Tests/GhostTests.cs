/*
 * Exercises the ghost on a Level built for either mode: the gaze score and stare timer in
 * SeeMyrtle, her walking while unseen, and the peek when she reaches the player from behind. It
 * also covers respawn at the nearest spawn point, the final chase's speed-up and rage, and her
 * first appearance. Meet puts her on the player's z axis, facing the player. Each test then moves
 * her or the view, lets frames or seconds pass, and checks state, clips played and the scene
 * loaded.
 */
using UnityEngine;
using Xunit;

public class GhostTests : Play
{
	/// <summary>
	/// A positive distance puts her in front of the player, who stands at the origin facing +z; a
	/// negative one puts her behind.
	/// </summary>
	Level Meet(bool story, float distance)
	{
		Level l = Level.Build(story);
		l.myrtle.transform.position = new Vector3(0, 1, distance);
		l.myrtle.transform.LookAt(l.player.transform.position);
		return l;
	}

	[Fact]
	public void Her_gaze_scores_close_calls_and_staring_too_long_is_game_over()
	{
		Level l = Meet(false, 6);
		SeeMyrtle see = Camera.main.GetComponent<SeeMyrtle>();
		Host.Step(2);
		Host.Step(30);
		Assert.True(see.isLooking);
		// After 32 steps face to face at distance 6, closeFloat lies in 4.5 to 5.5 and the score
		// text shows closePoints; her AIPath stays off while she is seen.
		Assert.InRange(see.closeFloat, 4.5f, 5.5f);
		Assert.Equal("Score: " + see.closePoints, l.scoreGUI.GetComponent<GUIText>().text);
		Assert.False(l.myrtle.GetComponent<AIPath>().enabled);
		Assert.False(see.gameOver);
		// Between 32 and 67 steps of staring the stare runs out: gameOver is set, the scream plays
		// and control is lost, then the timed game-over scene loads 5.6 s on.
		Host.Step(35);
		Assert.True(see.gameOver);
		Assert.Contains("scream", Host.played);
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		Host.Seconds(5.6f);
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void Looking_away_lets_her_walk_and_drains_the_stare_and_being_near_scores_double()
	{
		Level l = Meet(false, 6);
		SeeMyrtle see = Camera.main.GetComponent<SeeMyrtle>();
		Host.Step(32);
		int stare = see.lookTimer;
		l.LookAt(new Vector3(10, 1.6f, 0));
		Host.Step(10);
		Assert.False(see.isLooking);
		// Ten steps looking away take exactly ten off lookTimer, one per frame, and her AIPath is
		// switched back on.
		Assert.Equal(stare - 10, see.lookTimer);
		Assert.True(l.myrtle.GetComponent<AIPath>().enabled);
		l.myrtle.GetComponent<AIPath>().enabled = false;
		l.myrtle.transform.position = new Vector3(0, 1, -2.5f);
		float before = see.closeFloat;
		Host.Seconds(1);
		// Halted 2.5 behind the player, she adds 19 to 21 to closeFloat in one second.
		Assert.InRange(see.closeFloat - before, 19, 21);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Caught_from_behind_she_peeks_and_it_is_game_over(bool story)
	{
		Level l = Meet(story, -0.8f);
		// She is moved away for 2.2 s before canKill is set on the mode's spawn script and she is
		// put back 0.8 behind; only then come the peek and the reverse clip.
		l.myrtle.transform.position = new Vector3(30, 1, 30);
		Host.Seconds(2.2f);
		if (story) l.myrtle.GetComponent<MyrtleSpawnEXTENDED>().canKill = true;
		else l.myrtle.GetComponent<MyrtleSpawn>().canKill = true;
		l.myrtle.transform.position = new Vector3(0, 1, -0.8f);
		Host.Step(2);
		Assert.Contains("peek", Host.animations);
		Assert.Contains("reverse", Host.played);
		Host.Seconds(7);
		Assert.Equal(story ? "gameover_extended" : "gameover", Application.loadedLevelName);
	}

	[Fact]
	public void She_respawns_at_the_point_nearest_the_player_and_the_final_chase_speeds_up()
	{
		Level l = Meet(false, 40);
		foreach (Vector3 at in new[] { new Vector3(0, 1, 25), new Vector3(0, 1, 8), new Vector3(30, 1, -30) })
			new GameObject("Spawn") { tag = "Respawn" }.transform.position = at;
		l.myrtle.GetComponent<MyrtleSpawn>().scanFrequency = 10;
		l.myrtle.GetComponent<AIPath>().speed = 0; // she stands where she appears
		l.LookAt(new Vector3(10, 1.6f, 0));
		Host.Step(3);
		// With the view turned away and scanFrequency 10, she lands on the z 8 point, nearest the
		// player at the origin: 8 away against 25 and about 42.4.
		Assert.Equal(8, l.myrtle.transform.position.z, 0.5);
		Host.Seconds(6.5f);
		Assert.Equal(100, l.myrtle.transform.position.z, 0.5); // gone to her distant point

		FinalChase chase = l.myrtle.AddComponent<FinalChase>();
		chase.player = l.player; chase.canCount = true;
		chase.timer = 59;
		Host.Seconds(1.2f);
		// timer starts at 59 with counting on; 1.2 s later her speed is 3.8, and after one more
		// raging second timer must still be in 60 to 60.3.
		Assert.Equal(3.8f, l.myrtle.GetComponent<AIPath>().speed, 0.01);
		chase.raging = true;
		Host.Seconds(1);
		Assert.InRange(chase.timer, 60, 60.3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void At_her_first_appearance_she_stands_behind_the_player_screams_and_is_gone(bool story)
	{
		Level l = Meet(story, 40);
		l.myrtle.SetActive(false);
		GameObject zone = Make("First Appearance", typeof(AudioSource));
		zone.transform.position = l.player.transform.position;
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.SetActive(false);
		MonoBehaviour scare = story ? (MonoBehaviour)zone.AddComponent<FirstAppearanceEXTENDED>() : zone.AddComponent<FirstAppearance>();
		// scare is only a MonoBehaviour here, so the fields of either script type are set by name
		// through Boo's runtime.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(scare, "otherTrigger", l.myrtle);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(scare, "player", l.player);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(scare, "flashlight", l.flashlight);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(scare, "myrtle", l.myrtle.transform);
		Wire(scare);
		Transform behind = (Transform)Boo.Lang.Runtime.RuntimeServices.GetProperty(scare, "myrtlePos");
		behind.position = new Vector3(0, 1, -3);
		Host.Step(2);
		zone.SetActive(true);
		// Two steps after the zone turns on, control is off. She shows at z -3 after 2.1 s, and
		// 1.1 s later comes the scream, with the player turned toward her. 1.5 s after that she is
		// gone, control is back and the script has destroyed itself.
		Host.Step(2);
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		Host.Seconds(2.1f);
		Assert.True(l.myrtle.activeSelf);
		Assert.Equal(-3, l.myrtle.transform.position.z, 0.1);
		Host.Seconds(1.1f);
		Assert.Contains("scream", Host.played);
		Assert.True(Vector3.Dot(l.player.transform.forward, -Vector3.forward) > 0.5f); // turned to face her
		Host.Seconds(1.5f);
		Assert.False(l.myrtle.activeSelf);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		Assert.True(scare == null);
	}

	[Fact]
	public void Teleporting_into_the_final_chase_enrages_her()
	{
		Level l = Meet(false, 40);
		l.myrtle.AddComponent<FinalChase>().player = l.player;
		l.myrtle.AddComponent<MyrtleRage>().rageScream = Clip("rage");
		MyrtleTeleport teleport = Make("Teleport").AddComponent<MyrtleTeleport>();
		teleport.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		teleport.transform.position = l.player.transform.position;
		teleport.myrtle = l.myrtle;
		// The teleport trigger sits on the player, so within 0.3 s she rages: speed 6, walk
		// animation at 4.8, the rage clip played, and the teleport destroyed.
		Host.Seconds(0.3f);
		Assert.True(l.myrtle.GetComponent<FinalChase>().raging);
		Assert.Equal(6, l.myrtle.GetComponent<AIPath>().speed);
		Assert.Equal(4.8f, l.myrtle.GetComponent<Animation>()["jillison_walk"].speed);
		Assert.Contains("rage", Host.played);
		Assert.True(teleport == null);
	}
}
