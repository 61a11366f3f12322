/*
 * Toggles a map image with the M key and draws a small button texture in its place while the map
 * is hidden. Update starts ShowMap or PutAwayMap, each of which flips showMap at once, plays
 * mapSound and updates showingMap only after 0.4 seconds. All positions and sizes are fractions of
 * the screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Map : MonoBehaviour {

	public Texture2D forestMap;
	public Texture2D mButton;
	public bool showMap;
	public bool showingMap;

	public AudioClip mapSound;
	public float widthMultiply;
    public float heightMultiply;
	public float xPosition;
	public float yPosition;
	public float widthMultiply2;
    public float heightMultiply2;
	public float xPosition2;
	public float yPosition2;
	public void Start () {
	
	}
	
	public void Update () {
		// Because showingMap changes only after the 0.4 s delay, one press never runs both
		// branches in the same frame, but a press during the delay starts another coroutine of the
		// same kind.
		if(showingMap==false && Input.GetKeyDown("m"))
		StartCoroutine(ShowMap());
		if(showingMap && Input.GetKeyDown("m"))
		StartCoroutine(PutAwayMap());
		
	}
	public void OnGUI(){
		// For example, xPosition 0.1 and widthMultiply 0.8 on a 1000-pixel-wide screen put the map
		// at x 100, 800 pixels wide.
		if(showMap)
		GUI.DrawTexture(new Rect(Screen.width*xPosition ,Screen.height*yPosition ,Screen.width*widthMultiply ,Screen.height*heightMultiply ),forestMap);
		else
		GUI.DrawTexture(new Rect(Screen.width*xPosition2 ,Screen.height*yPosition2 ,Screen.width*widthMultiply2 ,Screen.height*heightMultiply2 ),mButton);
		
	}

	public IEnumerator ShowMap(){
		showMap=true;
		// ShowMap and PutAwayMap both use this one AudioSource, so the clip is set each time
		// before playing.
		GetComponent<AudioSource>().clip=mapSound;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.4f);

		showingMap=true;


	}

	public IEnumerator PutAwayMap(){
		showMap=false;
		GetComponent<AudioSource>().clip=mapSound;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.4f);
		
		showingMap=false;

	}
}
