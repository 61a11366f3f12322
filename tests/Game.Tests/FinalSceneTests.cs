using UnityEngine;
using Xunit;

public class FinalSceneTests : Play
{
	// Something on the wall right in front of the player, where the Sight collider reaches it.
	static GameObject Ahead(string name)
	{
		GameObject g = new GameObject(name, typeof(AudioSource));
		g.transform.position = new Vector3(0, 1.6f, 1.5f);
		g.AddComponent<BoxCollider>().isTrigger = true;
		g.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		return g;
	}

	[Fact]
	public void J17_the_fuse_box_starts_the_scene_six_fuses_finish_it_and_the_lever_lights()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		l.cam.AddComponent<MemoryBlur>().enabled = false;
		FinalScene final = new GameObject("Final Scene", typeof(AudioSource)).AddComponent<FinalScene>();
		final.player = l.player; final.flashlight = l.flashlight;
		final.fusesText = MenuScene.Text("Fuses", "", 0.9f);
		final.gramophoneTrack = Make("Gramophone", typeof(AudioSource)).GetComponent<AudioSource>();
		final.gramophoneTrack.clip = Clip("gramophone", 60);
		final.climaxAudio = final.nervousStrings = Make("Climax", typeof(AudioSource)).GetComponent<AudioSource>();
		final.collectedOneSound = Clip("fuse"); final.collectedAllSound = Clip("all_fuses");
		final.fuseBoxFinishObject = Ahead("Fuse Box");
		final.fuseBoxFinishObject.SetActive(false);
		FinishFuses finish = final.fuseBoxFinishObject.AddComponent<FinishFuses>();
		finish.fuseText = final.fusesText; finish.fusesReplaceSound = Clip("fuses_in");
		finish.fusesObject = Make("Fuses In"); finish.fusesObject.SetActive(false);
		finish.activeLever = Make("Lever", typeof(Animation)); finish.activeLever.SetActive(false);
		final.fuses = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			final.fuses[i] = Make("Fuse " + i);
			final.fuses[i].transform.position = new Vector3(i * 10 + 10, 1, 10);
			final.fuses[i].AddComponent<BoxCollider>().isTrigger = true;
			final.fuses[i].AddComponent<CollectFuse>().finalSceneObject = final.gameObject;
			final.fuses[i].GetComponent<CollectFuse>().enabled = false;
		}
		BarrierEXTENDED prompt = Ahead("Fuse Box Prompt").AddComponent<BarrierEXTENDED>();
		prompt.player = l.player; prompt.clickOn = true; prompt.twoPrompts = true; prompt.fuseBoxPrompt = true;
		prompt.finalSceneObject = final.gameObject; prompt.theMessage = "The fuses are gone."; prompt.theMessage2 = "I need to find six.";
		Host.Step(2);
		Host.Tap("mouse0");
		Assert.True(Host.Shows("The fuses are gone."));
		Host.Click("Continue");
		Host.Step();
		Assert.True(Host.Shows("I need to find six."));
		Host.Click("Continue");
		Host.Seconds(0.5f);
		Assert.True(prompt == null);
		Assert.True(final.fusesText.enabled);
		Assert.True(final.fuses[0].GetComponent<CollectFuse>().enabled);
		Assert.True(final.gramophoneTrack.isPlaying);

		foreach (GameObject fuse in final.fuses)
		{
			fuse.transform.position = new Vector3(0, 1.6f, 1.5f);
			Host.Step(2);
			Host.Tap("mouse0");
			Assert.False(fuse.activeSelf);
		}
		Assert.Equal("6/6", final.fusesText.text);
		Assert.Contains("fuse", Host.played);
		Assert.Contains("all_fuses", Host.played);
		Assert.True(final.fuseBoxFinishObject.activeSelf);
		Host.Seconds(0.1f);
		Assert.False(final.fusesText.enabled); // the count blinks
		Host.Seconds(0.5f);
		Assert.True(final.fusesText.enabled);

		Host.Tap("mouse0");
		Assert.True(finish.fusesObject.activeSelf && finish.activeLever.activeSelf);
		Assert.False(final.fusesText.enabled);
		Object.Destroy(final.fuseBoxFinishObject);
		GameObject lever = Ahead("Lever Switch");
		LeverActivate pull = lever.AddComponent<LeverActivate>();
		pull.lever = finish.activeLever; pull.finalSceneObject = final.gameObject;
		pull.redLight = Make("Red Light").AddComponent<Light>();
		pull.lightObject = Make("Lamp"); pull.lightObject.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
		pull.unlitMaterial = new Material { name = "unlit" };
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Seconds(0.4f);
		Assert.Contains("lever_down_activate", Host.animations);
		Assert.Equal("unlit", pull.lightObject.GetComponent<Renderer>().materials[1].name);
		Assert.False(pull.redLight.enabled);
	}
}
