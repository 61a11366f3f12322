/*
 * Update turns a startFlash request into a Flash coroutine that toggles showing on and off; OnGUI
 * draws the centred label only while showing holds.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Flashes message on screen: once startFlash is set, the message blinks flashCount times.
/// </summary>
public class FlashLevelMessages : MonoBehaviour
{
	public string message;
	public bool startFlash;
	public int flashCount = 3;
	public float flashTime = 0.5f;
	public GUIStyle messageStyle;
	private bool showing;

	void Update()
	{
		if (startFlash)
		{
			// Cleared first so one request starts one coroutine per frame.
			startFlash = false;
			StartCoroutine(Flash());
		}
	}

	IEnumerator Flash()
	{
		// With the defaults, 3 blinks of 0.5 s on and 0.5 s off last 3 s.
		for (int i = 0; i < flashCount; i++)
		{
			showing = true;
			yield return new WaitForSeconds(flashTime);
			showing = false;
			yield return new WaitForSeconds(flashTime);
		}
	}

	void OnGUI()
	{
		if (showing)
		{
			GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 25, 400, 50), message, messageStyle);
		}
	}
}
