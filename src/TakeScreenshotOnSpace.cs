/*
 * On each space press, saves Screenshot.png at the whole-number scale of superSize.
 */
using UnityEngine;

public class TakeScreenshotOnSpace : MonoBehaviour 
{
	public float superSize;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	if (Input.GetKeyDown("space"))
		{
			Application.CaptureScreenshot("Screenshot.png", (int) superSize);
		}
	
	}
	
}
