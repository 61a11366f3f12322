/*
 * Plays a timed sequence on start: spirit audio, then the fade_out animation, then a switch from
 * the spirit camera to the main camera with crickets and a gasp, and finally the main camera's
 * wake_up animation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OutsideScene : MonoBehaviour {

    public GameObject spiritCam;
    public Camera mainCam;
    public GUITexture blackScreen;
    public AudioSource crickets;
    public AudioSource gasp;
    public AudioSource freeSpirits;

	void Start () {
        StartCoroutine(Delay());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator Delay()
    {
        freeSpirits.Play ();
        yield return new WaitForSeconds (17.4f);
        ((Animation)blackScreen.GetComponent(typeof(Animation))).Play("fade_out");
        // Waiting for the clip's own length delays the camera switch until fade_out has finished,
        // however long the clip is.
        yield return new WaitForSeconds (((Animation)blackScreen.GetComponent(typeof(Animation)))["fade_out"].length);
        spiritCam.SetActive(false);
        mainCam.enabled = true;
        crickets.Play ();
        gasp.Play ();
        yield return new WaitForSeconds (5.86f);
        // Zeroing only the alpha keeps the screen's colour but makes it invisible before wake_up
        // plays.
        blackScreen.color = new Color (blackScreen.color.r, blackScreen.color.g, blackScreen.color.b, 0);
        ((Animation)mainCam.gameObject.GetComponent(typeof(Animation))).Play("wake_up");

    }

}
