using UnityEngine;

public class FPS : MonoBehaviour {
    public float updateInterval = 0.5f;

    private float accum = 0; // FPS Accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    public virtual void Start() {
        // Turn itself off without a GUIText so Update never reads a missing component.
        if (GetComponent("GUIText") == null) {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;  
    }

    public virtual void Update() {
        timeleft -= Time.deltaTime;
        // Each frame adds its instant rate; accum/frames is the interval's mean, e.g. deltaTime
        // 0.02 at timeScale 1 adds 50.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new Interval
        if( timeleft <= 0 )
        {
            // display two fractional digits (f2 format)
            ((GUIText)GetComponent("GUIText")).text = "" + (accum/frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }

}
