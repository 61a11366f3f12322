/*
 * Carries the fullscreen setting across a scene load: the object survives loading, then in a
 * matching scene copies the flag onto that scene's menu component and destroys itself. The scene
 * name, plus levelCounter for scene_1 and the menu, picks the receiving component.
 */
using System;
using UnityEngine;
[Serializable]
public class SettingsHolder : MonoBehaviour
{
	public int currentSensitivity;
	public int mouseX;
	public int mouseY;
	public bool isFullscreen;
	public bool vibrationOn;
	public int levelCounter;
	public float audioVolume;
	private GameObject player;
	public SettingsHolder()
	{
		currentSensitivity = 2;
		vibrationOn = true;
		audioVolume = 1f;
	}
	public virtual void Start()
	{
		// Keeps this object alive through the next scene load so Update can hand the setting over
		// there.
		DontDestroyOnLoad(gameObject);
	}
	public virtual void Update()
	{
		if (Application.loadedLevelName == "scene_1" && levelCounter == 0)
		{
			player = GameObject.Find("Linda");
			if (isFullscreen)
			{
				((PauseMenu)player.GetComponent(typeof(PauseMenu))).fullscreenEnabled = true;
				((PauseMenu)player.GetComponent(typeof(PauseMenu))).changedScreen = true;
			}
			// Destroying after the hand-off stops the flag from being reapplied every frame.
			Destroy(gameObject);
		}
		if (Application.loadedLevelName == "scene_1_extended" || Application.loadedLevelName == "scene_2_extended" || Application.loadedLevelName == "scene_3_extended" || Application.loadedLevelName == "scene_4_extended" || Application.loadedLevelName == "prep_room")
		{
			player = GameObject.Find("Linda");
			if (isFullscreen)
			{
				((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).fullscreenEnabled = true;
				((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).changedScreen = true;
			}
			Destroy(gameObject);
		}
		// The menu matches only when levelCounter is 1, whereas scene_1 needs 0.
		if (Application.loadedLevelName == "menu" && levelCounter == 1)
		{
			if (isFullscreen)
			{
				((MenuButtons)Camera.main.GetComponent(typeof(MenuButtons))).fullscreenEnabled = true;
				((MenuButtons)Camera.main.GetComponent(typeof(MenuButtons))).changedScreen = true;
			}
			Destroy(gameObject);
		}
	}
}
