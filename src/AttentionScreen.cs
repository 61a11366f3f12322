/*
 * Loads the scene named by sceneToLoad when space is pressed, hiding the GUITexture first, and
 * clears canLoad so the load starts only once.
 */
using System;
using System.Collections;
using UnityEngine; 

[Serializable]
public class AttentionScreen : MonoBehaviour {
	public string sceneToLoad;	
	public bool canLoad = true;
	
	public IEnumerator Start () {
		yield return new WaitForSeconds(1);
		canLoad = true;
	}
	
	public void Update () {
   		if (canLoad) {
  			if (Input.GetKeyDown("space"))
			   	LoadScene(1);
		}
	}
	
	public void LoadScene(int theInt) {
   		if(canLoad) {
   			canLoad = false;
   			GetComponent<GUITexture>().enabled = false;
			Application.LoadLevel(sceneToLoad);
		}
	}
}
