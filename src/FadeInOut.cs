/*
 * Draws a full-screen texture at alpha each GUI pass; once fadeTime is set, alpha moves by fadeDir
 * × fadeSpeed per second, clamped to 0..1.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeInOut : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.3f;

	public bool fadeTime ;
	
	public int drawDepth = -1000; 
	private float alpha = 1.0f; 
	private int fadeDir = -1;

	public virtual void OnGUI() {
		
		
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,alpha);
		
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), fadeOutTexture);
		
		if( fadeTime ) { 
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);
		
			GUI.depth = drawDepth;
		}	
	}

	public virtual void fadeIn() {
		fadeDir = -1 ;
	}

	public virtual void fadeOut() {
 		fadeDir = 1 ;
	}
	
	public virtual void BlackOut() {
		// 60 × 0.3 gives 18 per second, reaching full from 0 in about 0.06 s.
		fadeDir = 60 ;
	}

	public virtual void Start() {
		alpha = 255 ;
	}

	public virtual void Main() {

	}		
}
