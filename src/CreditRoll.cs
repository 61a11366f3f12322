/*
 * Runs the credits, then turns on the black texture, mutes the audio and loads the next scene,
 * either when a timer runs out or when the player skips. Delay allows skipping after one second
 * and ends the credits after secondsUntilExit; Update starts Delay2 on space, escape, A or Start.
 * Both coroutines choose the scene from isExtended and fromMenu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CreditRoll : MonoBehaviour
{
	public float secondsUntilExit = 60;
	public GUITexture blackTex;
	public AudioSource audioSourceToMute;
	public bool canExit = false;
	public bool isExtended = false;
	public bool fromMenu = false;
    public virtual void Start()
	{
		StartCoroutine(Delay());
	}
    public virtual void Update()
	{
		if(Input.GetKeyDown("space") && canExit || Input.GetKeyDown("escape") && canExit || Input.GetButtonDown("360_AButton") && canExit || Input.GetButtonDown("360_Start") && canExit)
		{
			canExit = false;
			StartCoroutine(Delay2());
		}
	}
    public virtual IEnumerator Delay()
	{
		yield return new WaitForSeconds(1.0f);
		canExit = true;
		// One second has already passed, so the total wait is secondsUntilExit, which is 60
		// seconds by default.
		yield return new WaitForSeconds(secondsUntilExit - 1);
		// canExit is false here if a skip has already run, so the timed exit does not load a scene
		// a second time.
		if(canExit)
		{
			if(isExtended == false && fromMenu == false)
			{
				canExit = false;
				blackTex.enabled = true;
				audioSourceToMute.mute = true;
				yield return new WaitForSeconds(0.1f);
				Application.LoadLevel("results");
			}
			if(isExtended && fromMenu == false)
			{
				canExit = false;
				blackTex.enabled = true;
				audioSourceToMute.mute = true;
				yield return new WaitForSeconds(0.1f);
				Application.LoadLevel("results_extended");
			}
			// fromMenu takes priority over isExtended; the earlier branches require fromMenu to be
			// false, so only one branch runs.
			if(fromMenu)
			{
				canExit = false;
				blackTex.enabled = true;
				audioSourceToMute.mute = true;
				yield return new WaitForSeconds(0.1f);
				Application.LoadLevel("menu");
			}
		}
	}
    public virtual IEnumerator Delay2()
	{
		if(isExtended == false && fromMenu == false)
		{
			blackTex.enabled = true;
			audioSourceToMute.mute = true;
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel("results");
		}
		if(isExtended && fromMenu == false)
		{
			blackTex.enabled = true;
			audioSourceToMute.mute = true;
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel("results_extended");
		}
		if(fromMenu)
		{
			blackTex.enabled = true;
			audioSourceToMute.mute = true;
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel("menu");
		}
	}
}
