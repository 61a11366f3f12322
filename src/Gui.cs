/*
 * Each GUI pass draws three fixed boxes listing the mouse and up/down controls, in white text that
 * Start sets on the style.
 */
using UnityEngine;

[System.Serializable]
public class Gui : MonoBehaviour {
	public GUIStyle style;
		
	public virtual void  Start (){
		style.normal.textColor = Color.white;
	}
		
	public virtual void  OnGUI (){
		GUI.Box(new Rect(10,10,200,20), "Mouse : Move around", style);
		GUI.Box(new Rect(10,30,200,20), "Up : Move Forward", style);
		GUI.Box(new Rect(10,50,200,20), "Down : Move Back", style);
	}
}
