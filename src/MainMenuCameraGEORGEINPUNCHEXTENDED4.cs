/*
 * Holds inspector settings for a main menu. The only behaviour here is a volume slider, which is
 * drawn with sliderSkin while audioSettings is true and sets the volume of the whole game.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MainMenuCameraGEORGEINPUNCHEXTENDED4 : MonoBehaviour {
public string levelToLoad;
public AudioClip soundhover;
public AudioClip beep;
public bool QuitButton;
public GUITexture blackTex;
public bool levelLoad = false;
public bool setup = false;

public bool mono = false;
public bool stereo = false;
public bool surround = false;

public GameObject mainCam;
public GameObject crickets;
public GameObject clickObject;
public GameObject clickObject2;
public GameObject clickSound2;
public bool back = false;
public bool normalRes = false;
public bool hD = false;
public bool fullHD = false;

public Resolution resolution1;
public Resolution resolution2;
public Resolution resolution3;



public bool loadButton = false;

public float hSliderValue = 1.0f;

public bool audioSettings = false;

public GUISkin sliderSkin;
public void OnGUI () {

if (audioSettings == true)
{
GUI.skin = sliderSkin;
    
    // The slider is centred, 400 pixels wide and 100 pixels above the bottom edge. Its 0 to 1
    // value goes straight to AudioListener.volume, so 0 silences all audio and 1 is full volume.
    hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200,Screen.height - 100, 400, 30), hSliderValue, 0.0f, 1.0f);
    AudioListener.volume = hSliderValue;
}

}
public Resolution[] resolutions;
}
