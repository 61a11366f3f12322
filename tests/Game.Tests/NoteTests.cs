/*
 * Reads notes placed ahead of a hand-built Level: opening freezes the player and the camera's
 * look, a two-page note turns with "next", and closing restores control and can switch on a
 * follow-up object. A note stays shut while the ghost is active. A laugh trigger swaps the story
 * note's page and marks eggs on a holder that keeps them after a scene load.
 */
using UnityEngine;
using Xunit;

public class NoteTests : Play
{
	static GUITexture Hud(string name)
	{
		// Pages start hidden, so each check of enabled shows which page a click opened.
		GUITexture hud = new GameObject(name).AddComponent<GUITexture>();
		hud.enabled = false;
		return hud;
	}

	[Fact]
	public void A_note_opens_freezes_the_player_turns_its_page_and_closes_then_triggers()
	{
		Level l = Level.Build(false);
		// The ghost is switched off; the next test shows a note will not open while she is active.
		l.myrtle.SetActive(false);
		Note1 note = Ahead("Note").AddComponent<Note1>();
		note.player = l.player; note.myrtle = l.myrtle;
		note.noteHUD = Hud("Page 1"); note.noteHUD2 = Hud("Page 2");
		note.twoNotes = true;
		note.paperSound1 = Clip("paper_open"); note.paperSound2 = Clip("paper_close");
		note.triggerObjectsAfter = true;
		note.objectToTrigger1 = new GameObject("Knock");
		note.objectToTrigger1.SetActive(false);
		Host.Step(2);
		Host.Tap("Left Click");
		Assert.True(note.noteHUD.enabled);
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		Assert.False(Camera.main.GetComponent<MouseLook>().enabled);
		Assert.Contains("paper_open", Host.played);
		Assert.True(Host.Click("next"));
		Host.Step();
		Assert.True(note.noteHUD2.enabled);
		Assert.False(note.noteHUD.enabled);
		Host.Step(5);
		// After a few frames on page 2 the A button closes it, and 0.2 s later control is back,
		// Knock is active and paper_close has played.
		Host.Tap("360_AButton");
		Host.Seconds(0.2f);
		Assert.False(note.noteHUD2.enabled);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		Assert.True(note.objectToTrigger1.activeSelf);
		Assert.Contains("paper_close", Host.played);
	}

	[Fact]
	public void A_note_stays_shut_while_the_ghost_is_out_and_plain_notes_open_and_close()
	{
		Level l = Level.Build(false);
		Note2 note = Ahead("Note").AddComponent<Note2>();
		note.transform.position = l.player.transform.position; // read where the player stands
		note.player = l.player; note.myrtle = l.myrtle; note.noteHUD = Hud("Page");
		Host.Step(2);
		Host.Tap("mouse0");
		// With the ghost active the tap does nothing; once she is off, the same tap opens the
		// page.
		Assert.False(note.noteHUD.enabled);
		l.myrtle.SetActive(false);
		Host.Tap("mouse0");
		Assert.True(note.noteHUD.enabled);
		Assert.True(Host.Click("Continue"));
		Host.Seconds(0.2f);
		Assert.False(note.noteHUD.enabled);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
	}

	[Fact]
	public void The_laugh_switches_the_story_note_to_the_secret_bulletin_and_the_holder_keeps_both_eggs()
	{
		// The empty builder only makes scene_1_extended the loaded scene name; the level itself is
		// built below.
		scenes["scene_1_extended"] = () => { };
		Host.Load("scene_1_extended");
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		GameObject eggs = new GameObject("Easter Eggs", typeof(TransferEasterEggs));
		GameObject noteObj = Ahead("Bulletin");
		Note1EXTENDED note = noteObj.AddComponent<Note1EXTENDED>();
		note.player = l.player; note.myrtle = l.myrtle; note.easterEggHolder = eggs;
		note.noteHUD = Hud("Bulletin"); note.paperSound1 = Clip("paper_open"); note.paperSound2 = Clip("paper_close");
		ChangeNoteHUD change = noteObj.AddComponent<ChangeNoteHUD>();
		change.HUD1 = note.noteHUD; change.HUD2 = Hud("Secret Bulletin"); change.noteScriptName = "Note1EXTENDED";
		GameObject laughZone = new GameObject("Laugh Zone", typeof(AudioSource));
		// The laugh zone sits on the player, so it fires in the first steps and calls back into
		// the note object.
		laughZone.transform.position = new Vector3(0, 1, 0);
		laughZone.AddComponent<BoxCollider>().isTrigger = true;
		SoundOnTrigger laugh = laughZone.AddComponent<SoundOnTrigger>();
		laugh.soundClip = Clip("devin_laugh"); laugh.isDevinLaugh = true; laugh.easterEggHolder = eggs;
		laugh.callOtherFunctionAfter = true; laugh.objectWithScriptFunction = noteObj;
		Host.Step(2);
		Assert.Contains("devin_laugh", Host.played);
		Assert.True(eggs.GetComponent<TransferEasterEggs>().alreadyTriggeredDevinLaugh);
		Host.Tap("Left Click");
		Assert.True(change.HUD2.enabled);
		Host.Click("continue");
		Host.Seconds(0.2f);
		Assert.True(eggs.GetComponent<TransferEasterEggs>().alreadyReadSecretBulletin);
		Host.Load("scene_2_extended");
		Assert.True(eggs.GetComponent<TransferEasterEggs>().alreadyReadSecretBulletin);
	}
}
