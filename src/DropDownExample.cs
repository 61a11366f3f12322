/*
 * Draws a draggable "Options" window whose corner toggle shows or hides a toolbar of scene
 * buttons, and loads the scene named in scenes at the chosen toolbar index. Awake picks the
 * starting index from whether an object named "Level (Original)" exists, so scenes and
 * sceneButtonNames must line up index by index.
 */
using System;
using UnityEngine;

[Serializable]
public class DropDownExample : MonoBehaviour {
	
	private bool dropdown = true;
	private bool dropdownAdjustWindow ;
	
	private object currentScene;
	private object scene;
	
	public string[] scenes  ;
	public string[] sceneButtonNames  ; 
	
	private Rect windowRect = new Rect( 20, 20, 200, 0 );
	
	// Use this for initialization
	public virtual void Awake () {
		if(GameObject.Find("Level (Original)")) {
			currentScene = 0;
		}	
		else {
			currentScene = 1;
		}
		// scene and currentScene hold boxed ints, so Equals below compares their values and a
		// click on the current button loads nothing.
		scene = currentScene;
	}
	
	public virtual void OnGUI() {
		
		windowRect = GUILayout.Window ( 0, windowRect, DoControlsWindow, "Options"); 
		
		// Clamping after each window call keeps the whole window on screen; with width 200 on an
		// 800-wide screen, x stays within 0..600.
		windowRect.x = Mathf.Clamp( windowRect.x, 0, Screen.width - windowRect.width );
		windowRect.y = Mathf.Clamp( windowRect.y, 0, Screen.height - windowRect.height );
		
	}
	
	public virtual void DoControlsWindow( int windowID ) {
		
		dropdown = GUI.Toggle(new Rect(0,0,16,16),dropdown,string.Empty);
		
		if( !dropdown ) {
			
			GUILayout.Label("Click above to see the options");
			if( dropdownAdjustWindow ) {
				windowRect = new Rect( windowRect.xMin, windowRect.yMin, 200, 0 );
				dropdownAdjustWindow = false;
			}
			
		} 
			
		else {
			
			dropdownAdjustWindow = true;
			
			GUILayout.Label("Select a scene to load...");
			
			scene = GUILayout.Toolbar( (int)scene, sceneButtonNames );
			
			if(GUI.changed && !scene.Equals(currentScene)) {
				Application.LoadLevel(scenes[(int)scene]);
			}
			
		}
		
	}
	
	public virtual void Main () {
		
	}
	
}
