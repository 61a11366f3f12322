/*
 * Plays a level to its exit and checks the results screen and score submission. Escape builds the
 * level and points WinGame at a new manager object and at whatever is named "Kongregate API". It
 * then lets ten seconds pass, moves the player onto the exit zone and clicks, and asserts that
 * results loaded, whose objects Play's ResultsScene builds on load. ScoreServer holds the users
 * and posted scores that the submission tests read, and Play resets it for each test.
 */
using ScoreServices;
using UnityEngine;
using Xunit;

public class ResultsTests : Play
{
	GameObject manager;

	/// <summary>
	/// kong chooses which service every results button uses; standalone sets WinGame.isStandalone.
	/// </summary>
	Level Escape(bool kong, bool standalone = false)
	{
		scenes["results"] = () => ResultsScene(kong);
		Level l = Level.Build(false);
		manager = new GameObject("._GameJoltAPIManager", typeof(GameJoltAPIManager));
		WinGame win = l.exitZone.GetComponent<WinGame>();
		win.gameJolt = manager; win.kong = GameObject.Find("Kongregate API");
		win.finalSound = Clip("final"); win.countSound = Clip("tick", 0.05f);
		win.canWin = true;
		win.isStandalone = standalone;
		// closeFloat is the close-call part of the score: with gameTime 10.1, 240 + (int)(29989.9)
		// * 5 = 240 + 149945 = 150185.
		Camera.main.GetComponent<SeeMyrtle>().closeFloat = 240;
		Host.Seconds(10);
		l.player.transform.position = l.exitZone.transform.position;
		Host.Step(2);
		Host.Tap("mouse0");
		// The results level is expected 2.2 seconds after the click at the exit.
		Host.Seconds(2.2f);
		Assert.Equal("results", Application.loadedLevelName);
		return l;
	}

	[Fact]
	public void Escaping_counts_up_the_score_and_a_verified_user_submits_it()
	{
		ScoreServer.AddUser("linda", "t0ken");
		Escape(false);
		WinGame win = Object.FindObjectOfType<WinGame>();
		Assert.Equal(240 + (int)(30000 - win.gameTime) * 5, win.storeScore);
		Assert.InRange(win.gameTime, 9.9f, 10.3f);
		// The score counts up with tick sounds; Yes only shows once counting ends, so the test
		// waits for it.
		Assert.True(Host.Until(() => GameObject.Find("Yes").GetComponent<GUIText>().enabled, 90));
		Assert.Contains("Score: " + win.storeScore, GameObject.Find("Results").GetComponent<GUIText>().text);
		Assert.Contains("tick", Host.played);
		Assert.Contains("final", Host.played);

		Submit("t0ken");
		Host.Seconds(1.2f);
		// The right token stores exactly one score whose sort value is the final score, and the
		// game then returns to the menu.
		Assert.Single(ScoreServer.scores);
		Assert.Equal(win.storeScore, ScoreServer.scores[0].sort);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void A_wrong_token_shows_could_not_verify_and_submit_can_be_tried_again()
	{
		ScoreServer.AddUser("linda", "t0ken");
		Escape(false);
		Host.Until(() => GameObject.Find("Yes").GetComponent<GUIText>().enabled, 90);
		Host.ClickObject(GameObject.Find("Submit")); // still hidden: it takes no click
		Host.Seconds(0.3f);
		Assert.False(GameObject.Find("Could not verify").GetComponent<GUIText>().enabled);
		Submit("guess");
		Host.Seconds(0.3f);
		Assert.True(GameObject.Find("Could not verify").GetComponent<GUIText>().enabled);
		Assert.Empty(ScoreServer.scores);
		// After a failed check, canSubmit stays true so Submit can be tried again, and the message
		// hides again within three seconds.
		Assert.True(GameObject.Find("Submit").GetComponent<SubmitScore>().canSubmit);
		Host.Seconds(3);
		Assert.False(GameObject.Find("Could not verify").GetComponent<GUIText>().enabled);
		Host.ClickObject(GameObject.Find("Cancel"));
		Host.Seconds(0.5f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void On_the_page_the_score_goes_to_the_page_and_no_goes_back_to_the_menu()
	{
		Escape(true);
		GameObject.Find("Kongregate API").SendMessage("OnKongregateAPILoaded", "linda");
		Host.Until(() => GameObject.Find("Yes").GetComponent<GUIText>().enabled, 90);
		Host.ClickObject(GameObject.Find("Yes"));
		Host.Step();
		// The page call carries finalScore rounded to the nearest whole number.
		int score = Mathf.RoundToInt(Object.FindObjectOfType<WinGame>().finalScore);
		Assert.Contains("kongregate.stats.submit(Timed Score, " + score + ")", Host.PageCalls);
		Assert.True(GameObject.Find("Score sent!").GetComponent<GUIText>().enabled);
		Host.Seconds(1.5f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void Without_a_score_server_the_results_offer_the_menu_and_a_click_goes_there()
	{
		Escape(false, true);
		Assert.True(Host.Until(() => GameObject.Find("BACK TO MENU").GetComponent<GUIText>().enabled, 90));
		// In the standalone build only BACK TO MENU shows; Yes stays hidden, and a click after 0.2
		// seconds goes to the menu.
		Assert.False(GameObject.Find("Yes").GetComponent<GUIText>().enabled);
		Host.Seconds(0.2f);
		Host.Tap("mouse0");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void The_plain_results_screen_shows_the_time_and_lets_a_click_leave_after_two_seconds()
	{
		Results results = new GameObject("Results").AddComponent<Results>();
		results.results = new GameObject("Text").AddComponent<GUIText>();
		results.hours = 1; results.minutes = 5; results.gameTimer = 42.7f; results.showResults = true;
		Host.Step();
		// 42.7 seconds shows as 42: the seconds are cut down to whole numbers.
		Assert.Equal("Your Time: 1 : 5 : 42", results.results.text);
		Host.Tap("mouse0");
		// A click before two seconds have passed is ignored; the same click after two seconds
		// loads the menu.
		Assert.NotEqual("menu", Application.loadedLevelName);
		Host.Seconds(2);
		Host.Tap("mouse0");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
