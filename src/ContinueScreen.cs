/*
 * Shows a Yes/No continue prompt while collided is set, and turns the choice into a scene load.
 * OnGUI stretches a 960×540 layout to fit the screen and accepts a click or the X and B buttons;
 * Delay then hides the prompt texts and picks the target from extended and firstExt.
 */
using UnityEngine;

[System.Serializable]
public class ContinueScreen : MonoBehaviour
{
	public GUISkin mainSkin;
	public GUIText gameOverText;
	public GUIText continueText;
	public GameObject loadGameObject;
	public bool extended = false;
	public bool firstExt = false;
	public GUIText loadingText;
	public AudioSource audioObject;
	public float originalWidth = 960;
	public float originalHeight = 540;
	public bool collided = false;
	public float xPos = 0;
	public float yPos = 0;
	public int plusFactor = 0;
	private Vector3 scale;
    public virtual void Start()
	{
	}
    public virtual void Update()
	{
	}
	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		GUIStyle myStyle = "box";
		// For example, on a 1920×1080 screen the scale is (2, 2, 1), so each 110-wide button is
		// drawn 220 pixels wide.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if(collided)
		{
			if(Input.GetButtonDown("360_XButton"))
			{
				// Clearing collided stops the prompt from being drawn or handled on later GUI
				// passes.
				collided = false;
				Delay(1);
			}
			if(GUI.Button(new Rect(xPos, yPos, 110, 21.8f), "Yes"))
			{
				collided = false;
				Delay(1);
			}
			if(Input.GetButtonDown("360_BButton"))
			{
				collided = false;
				Delay(2);
			}
			if(GUI.Button(new Rect(xPos + plusFactor, yPos, 110, 21.8f), "No"))
			{
				collided = false;
				Delay(2);
			}
		}
	}
    /// <summary>
    /// 1 continues and 2 goes to the menu. Continuing loads the save through SaveGame when extended
    /// is set, and otherwise loads scene_1 or scene_1_extended depending on firstExt; when extended
    /// and firstExt are both set, nothing loads.
    /// </summary>
    public virtual void Delay(int theInt)
	{
		continueText.enabled = false;
		gameOverText.enabled = false;
		if(extended && firstExt == false)
		{
			if(theInt == 1)
			{
				audioObject.volume = 0;
				loadingText.enabled = true;
				((SaveGame)loadGameObject.GetComponent("SaveGame")).LoadGame();
			}
			if(theInt == 2)
			{
				Application.LoadLevel("menu");
			}
		}
		if(extended == false && firstExt == false)
		{
			if(theInt == 1)
			{
				audioObject.volume = 0;
				loadingText.enabled = true;
				Application.LoadLevel("scene_1");
			}
			if(theInt == 2)
			{
				Application.LoadLevel("menu");
			}
		}
		if(extended == false && firstExt)
		{
			if(theInt == 1)
			{
				audioObject.volume = 0;
				loadingText.enabled = true;
				Application.LoadLevel("scene_1_extended");
			}
			if(theInt == 2)
			{
				Application.LoadLevel("menu");
			}
		}
	}
}
