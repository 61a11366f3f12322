/*
 * Plays a chosen track through the speaker object's AudioSource, picked from an on-screen list of
 * names. OnGUI draws one button per artistList entry inside a scroll view. A click only stores the
 * name in currentSong and raises playSong. The next Update compares that name with entries 0 to
 * 30; on a match it loads the songList clip at the same index, plays it and clears playSong. The
 * Stop, Pause and Play buttons act on the same AudioSource directly, and the two arrays must line
 * up index for index.
 */
using System;
using UnityEngine; 

[Serializable]
public class Artists : MonoBehaviour {
	/// <summary>
	/// Names shown as buttons, where entry i selects songList[i]; Update indexes 0 to 30 directly,
	/// so fewer than 31 entries throws an IndexOutOfRangeException there.
	/// </summary>
	public string[] artistList;
	public string theSong;
	public string currentSong;
	/// <summary>
	/// Set by a list button in OnGUI and cleared by Update once a match starts playback; it stays
	/// true if currentSong matches none of the checked entries.
	/// </summary>
	public bool playSong;
	public AudioClip[] songList;
	public GameObject speaker;
	/// <summary>
	/// Offsets subtracted from the screen centre to place the scroll view, its buttons and the
	/// transport row; larger values move everything left (widthMultiply) and up (heightMultiply).
	/// </summary>
	public float widthMultiply;
	public float heightMultiply;
	/// <summary>
	/// Visible width and height of the scroll view, while the scrollable content is fixed at 220 by
	/// 1100.
	/// </summary>
	public float xInt;
	public float yInt;
	public Vector2 scrollPosition = Vector2.zero;
	public GUIStyle style;
	
	public void Start () {
	}
	
	public void Update () {
		// Each block fires only while playSong is true and then clears it, so at most one clip
		// starts per frame and a name listed twice plays the lower index; picking the same name
		// again restarts its clip.
		if (currentSong == artistList[0] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[0];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[1] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[1];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[2] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[2];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[3] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[3];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[4] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[4];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[5] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[5];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[6] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[6];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[7] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[7];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[8] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[8];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[9] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[9];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[10] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[10];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[11] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[11];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[12] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[12];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[13] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[13];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[14] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[14];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[15] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[15];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[16] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[16];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[17] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[17];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[18] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[18];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[19] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[19];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[20] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[20];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[21] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[21];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[22] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[22];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[23] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[23];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[24] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[24];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[25] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[25];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[26] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[26];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[27] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[27];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[28] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[28];
			speaker.GetComponent<AudioSource>().Play();
		}
		
		if (currentSong == artistList[29] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[29];
			speaker.GetComponent<AudioSource>().Play();
		}	
		
		if (currentSong == artistList[30] && playSong) {
			playSong = false;
			speaker.GetComponent<AudioSource>().clip = songList[30];
			speaker.GetComponent<AudioSource>().Play();
		}	
	}
	
	public void OnGUI() {
		float shiftDown = 0;
		// GetStyle returns the active skin's own style, so the centred alignment applies to every
		// scroll view drawn with that skin.
		GUIStyle style = GUI.skin.GetStyle("scrollview");
		style.alignment = TextAnchor.UpperCenter;
 		GUI.skin.scrollView = style;
		
		// Both rects start at the same screen point, so buttons are placed in content coordinates
		// from the top of the view; the returned position must be stored back for dragging to
		// persist across frames.
		scrollPosition =
		GUI.BeginScrollView(
		new Rect(Screen.width/2 - widthMultiply, Screen.height/2 - heightMultiply, xInt , yInt),
		scrollPosition,
		new Rect(Screen.width/2 - widthMultiply, Screen.height/2 - heightMultiply, 220, 1100));
		
		foreach (string artistName in artistList) {
			if(GUI.Button(new Rect(Screen.width/2 - widthMultiply, Screen.height/2 - heightMultiply + shiftDown, 260, 20), artistName)) {
				currentSong = artistName;
				playSong = true;
			}
			
			// Buttons are 20 high at a 35 pitch: button 30 spans 1050 to 1070, so 31 buttons fit
			// in the 1100-high content.
			shiftDown += 35;
		}
		
		GUI.EndScrollView ();
		
		// On a 600-high screen this row sits at 250 minus heightMultiply, 50 pixels above the
		// list; on a 1000-wide screen Stop, Pause and Play start at x 400, about 447 and 500, each
		// minus widthMultiply.
		if(GUI.Button(new Rect(Screen.width/2.5f - widthMultiply, Screen.height/2.4f - heightMultiply, 48, 20), "Stop"))
			speaker.GetComponent<AudioSource>().Stop();
			
		if(GUI.Button(new Rect(Screen.width/2.236f - widthMultiply, Screen.height/2.4f - heightMultiply, 54, 20), "Pause"))
			speaker.GetComponent<AudioSource>().Pause();
			
		if(GUI.Button(new Rect(Screen.width/2 - widthMultiply, Screen.height/2.4f - heightMultiply, 48, 20), "Play"))
			speaker.GetComponent<AudioSource>().Play();
	}
}
