/*
 * Produces an afterimage effect: when grab is set, OnPostRender copies the rendered screen into a
 * texture, Delay shows it on theGUITex at 0.7 alpha, and Update fades that alpha toward zero while
 * easing the main camera's field of view back toward 48. The coroutines only set grab on timers, a
 * fixed number of times in Pulse and the NormalBlur ones and endlessly in the BlurLoop ones. Pulse
 * also snaps the field of view to 38 before each capture, so the view springs back afterwards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MemoryBlur : MonoBehaviour {
public bool grab;
public bool apply;
public bool apply2;
public bool apply3;
public bool fadeTime;
public GUITexture theGUITex;
public bool resetAlpha;
public Texture2D theTex;
public Texture2D theTex2;
public Texture2D theTex3;
public GUITexture theGUITexture1;
public GUITexture theGUITexture2;
public GUITexture theGUITexture3;
public int fadeSpeed;
public float oldAlpha1;
public float oldAlpha2;
public bool testPulse;
public Texture2D damnTexture;
private float guiAlpha;
private float guiAlpha2;
private float guiAlpha3;


public Renderer display;
/// <summary>
/// Runs after this camera has rendered, so the finished frame is there to read; clearing grab
/// limits each request to one capture.
/// </summary>
public void OnPostRender () {
if(grab){
// A new full-screen texture is made on every capture, and the last one is let go.
Texture2D screenTex = new Texture2D (Screen.width,Screen.height);
screenTex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
screenTex.Apply();
Destroy(damnTexture);
damnTexture = screenTex;
Delay();
grab=false;






}

}


public void OnGUI () {

}


/// <summary>
/// Called right after a capture; setting alpha back to 0.7 restarts the fade for every new
/// afterimage.
/// </summary>
public void Delay(){
apply = true;
theTex = damnTexture;
theGUITex.texture = theTex;
Color texColor = theGUITex.color;
texColor.a = .7f;
theGUITex.color = texColor;
}


public void Update () {

if(testPulse){
// Cleared at once so one setting of testPulse starts exactly one pulse.
testPulse=false;
StartCoroutine(Pulse());
}
// With factor deltaTime, about 1.6% of the gap closes per frame at 60 fps, so from 38 the view
// drifts back to 48 over a few seconds.
Camera.main.fieldOfView= Mathf.Lerp(Camera.main.fieldOfView, 48, Time.deltaTime*1);
// Each frame removes the fraction deltaTime*fadeSpeed of the remaining alpha; with fadeSpeed 5 at
// 60 fps about 8% goes per frame, so 0.7 falls to about 0.05 after half a second, and fadeSpeed 0
// leaves it unchanged.
theGUITex.color = new Color(theGUITex.color.r, theGUITex.color.g, theGUITex.color.b,Mathf.Lerp(theGUITex.color.a,0, Time.deltaTime*fadeSpeed));
}



/// <summary>
/// Four captures 1.3 s apart, each paired with a snap to 38 that Update then eases out, giving a
/// zoom pulse.
/// </summary>
public IEnumerator Pulse(){
Camera.main.fieldOfView=38;
grab = true;
yield return new WaitForSeconds(1.3f);
Camera.main.fieldOfView=38;
grab = true;
yield return new WaitForSeconds(1.3f);
Camera.main.fieldOfView=38;
grab = true;
yield return new WaitForSeconds(1.3f);
Camera.main.fieldOfView=38;
grab = true;
yield return new WaitForSeconds(1.3f);


}

public IEnumerator NormalBlur(){
grab = true;
yield return new WaitForSeconds(1);
grab = true;
yield return new WaitForSeconds(1);
grab = true;
yield return new WaitForSeconds(1);
grab = true;
yield return new WaitForSeconds(1);

}

/// <summary>
/// Sets grab four times but waits only three seconds; the last request is still taken at the next
/// OnPostRender.
/// </summary>
public IEnumerator NormalBlur2(){
grab = true;
yield return new WaitForSeconds(1);
grab = true;
yield return new WaitForSeconds(1);
grab = true;
yield return new WaitForSeconds(1);
grab = true;

}

/// <summary>
/// These loops run until stopped, requesting a capture every 2, 1.6, 1 and 0.6 seconds
/// respectively, so later loops give denser afterimages.
/// </summary>
public IEnumerator BlurLoop1(){
while(true){
grab = true;
yield return new WaitForSeconds(2);

}
}
public IEnumerator BlurLoop2(){
while(true){
grab = true;
yield return new WaitForSeconds(1.6f);
}
}

public IEnumerator BlurLoop3(){
while(true){
grab = true;
yield return new WaitForSeconds(1);
}
}

public IEnumerator BlurLoop4(){
while(true){
grab = true;
yield return new WaitForSeconds(.6f);
}
}
}
