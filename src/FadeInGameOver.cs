using System;
using UnityEngine;
using System.Collections;

/* Currently used in gameover scenario
 * 
 * attach to a trigger to start the gameover
 * 
 * This script controls when to start the gameover scene.  It may be set to fade to the menu automatically, or to spawn a continue screen first.
 * */

[Serializable]
public class FadeInGameOver : MonoBehaviour {
	
	public bool loadMenuAutomatically ;
	public GUIText continueText ;
	public GameObject continueObject ;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		
		
		// After 2.4 s the FadeInOut overlay starts fading in, since its direction defaults to -1.
		yield return new WaitForSeconds(2.4f);
		GetComponent<FadeInOut> ().fadeTime = true;
		
		if( loadMenuAutomatically ) {
			
			yield return new WaitForSeconds(7);
			
			GetComponent<FadeInOut>().fadeOut() ;
			
			// This gives the fade-out 3 s before the menu loads.
			yield return new WaitForSeconds(3);
			
			Application.LoadLevel("menu");
			
		}
		else {
			
			yield return new WaitForSeconds(3);
			
			// The cursor is freed so the player can use the continue screen.
			Screen.lockCursor = false;
            Cursor.visible = true;
			continueText.enabled = true;
			continueObject.GetComponent<ContinueScreen>().collided = true ;
			
		}
			
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void Main () {
		
	}
	
}
