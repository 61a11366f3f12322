/*
 * Switches the scene into a chase state in two calls: ChangeBack swaps lighting and camera effects
 * and starts the chase audio, and TriggerSullivan reveals the pursuer and flags the player as
 * chased.
 */
using UnityEngine;

[System.Serializable]
public class ChangeLightsBack : MonoBehaviour
{
    public Light flashlight;
    public GameObject blueLight;
    public GameObject player;
    public GameObject sullivan;
    public AudioSource chaseMusic;
    public AudioSource trainSounds;
    public AudioSource horrorSlam;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void ChangeBack(int theInt)
    {
        blueLight.SetActive(false);
        // The camera effects are looked up by type name and their fields are set by name at
        // runtime, so a renamed component or field only fails when this runs.
        Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.7f);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("NoiseAndGrain"), "generalIntensity", 8);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("ColorCorrectionCurves"), "saturation", 0);
        this.flashlight.range = 36;
        chaseMusic.Play();
        trainSounds.Play();
    }
    public virtual void TriggerSullivan(int theInt2)
    {
        horrorSlam.Play();
        sullivan.SetActive(true);
        ((ScoreCalculator)(player.GetComponent(typeof(ScoreCalculator)))).beingChased = true;
    }
    public virtual void Main()
    {
    }
}
