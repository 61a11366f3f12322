/*
 * Ends a chase as a timed sequence when the player enters this trigger. The coroutine freezes the
 * player's look and movement, hides Myrtle, flickers the flashlight with sounds, arms the lockdown
 * triggers, plays a cry and notifies the BeingChasedController, then restores control, lets the
 * door close and deactivates this object. Setting fadeOutTime hands the chase music fade to
 * Update, which runs alongside the coroutine; fadeOutTime and chaseVol are the state the two
 * share.
 */
using UnityEngine;

[System.Serializable]
public class ChaseEnd : MonoBehaviour
{
    public GameObject myrtle;
    public GameObject flashlight;
    public AudioSource chaseMusic;
    public GameObject player;
    public GameObject note;
    public AudioClip flashlightFlickerSound;
    public AudioClip crySound;
    public AudioSource ambience;
    public GameObject followLoop1;
    public GameObject followLoop2;
    public GameObject lockDownTrigger1;
    public GameObject lockDownTrigger2;
    public float chaseFadeOutSpeed;
    public GameObject beingChasedController;
    public GameObject theDoor;
    /// <summary>
    /// Fade progress, used as Lerp's t; it starts at 0 and only grows.
    /// </summary>
    private float chaseVol;
    private bool fadeOutTime;
    public ChaseEnd()
    {
        this.chaseFadeOutSpeed = 2;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        // chaseVol rises by deltaTime times chaseFadeOutSpeed, and Lerp clamps t to 0..1, so at
        // the default speed of 2 the volume is 0.409 after 0.25 s, reaches 0 at 0.5 s and stays
        // there.
        if (this.fadeOutTime)
        {
            this.chaseVol += Time.deltaTime * this.chaseFadeOutSpeed;
            this.chaseMusic.volume = Mathf.Lerp(0.818f, 0, this.chaseVol);
        }
    }
    /// <summary>
    /// Returning IEnumerator lets Unity run this trigger message as a coroutine, so each yield
    /// pauses the sequence without blocking the frame.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            ((MouseLook)(Camera.main.GetComponent(typeof(MouseLook)))).enabled = false;
            ((MouseLook)(player.GetComponent(typeof(MouseLook)))).enabled = false;
            ((CameraBob1)(Camera.main.GetComponent(typeof(CameraBob1)))).enabled = false;
            ((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = false;
            ((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = true;
            this.myrtle.SetActive(false);
            ((ActivateFlickerEXTENDED)(this.flashlight.GetComponent(typeof(ActivateFlickerEXTENDED)))).flicker = false;
            ((ActivateFlickerEXTENDED)(this.flashlight.GetComponent(typeof(ActivateFlickerEXTENDED)))).myrtleEnd = true;
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
            ((SeeMyrtleEXTENDED)(Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED)))).finalChase = false;
            ((SeeMyrtleEXTENDED)(Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED)))).isLooking = false;
            // Three off/on pulses follow, 30 to 70 ms apart, each switch-on paired with a flicker
            // sound; the light ends off.
            this.flashlight.SetActive(false);
            yield return new WaitForSeconds(0.03f);
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            this.flashlight.SetActive(true);
            yield return new WaitForSeconds(0.06f);
            this.flashlight.SetActive(false);
            yield return new WaitForSeconds(0.03f);
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            this.flashlight.SetActive(true);
            yield return new WaitForSeconds(0.06f);
            this.flashlight.SetActive(false);
            yield return new WaitForSeconds(0.07f);
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            this.flashlight.SetActive(true);
            yield return new WaitForSeconds(0.03f);
            this.flashlight.SetActive(false);
            this.lockDownTrigger1.SetActive(true);
            this.lockDownTrigger2.SetActive(true);
            UnityEngine.Object.Destroy(((ActivateFlickerEXTENDED)(this.flashlight.GetComponent(typeof(ActivateFlickerEXTENDED)))));
            this.fadeOutTime = true;
            UnityEngine.Object.Destroy(this.followLoop1);
            UnityEngine.Object.Destroy(this.followLoop2);
            this.ambience.mute = true;
            this.note.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).clip = this.crySound;
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).Play();
            ((BeingChasedController)(this.beingChasedController.GetComponent(typeof(BeingChasedController)))).NotifyObjects(1);
            // Waits out the whole cry plus 0.4 s, so the light comes back only after the cry has
            // finished.
            yield return new WaitForSeconds(this.crySound.length + 0.4f);
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            this.flashlight.SetActive(true);
            yield return new WaitForSeconds(0.06f);
            this.flashlight.SetActive(false);
            yield return new WaitForSeconds(0.06f);
            this.flashlight.SetActive(true);
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            yield return new WaitForSeconds(0.06f);
            this.flashlight.SetActive(false);
            yield return new WaitForSeconds(0.07f);
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            // The light is left on, and the controls frozen at the start are restored in the same
            // order.
            this.flashlight.SetActive(true);
            ((MouseLook)(Camera.main.GetComponent(typeof(MouseLook)))).enabled = true;
            ((MouseLook)(player.GetComponent(typeof(MouseLook)))).enabled = true;
            ((CameraBob1)(Camera.main.GetComponent(typeof(CameraBob1)))).enabled = true;
            ((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = true;
            ((AudioSource)(player.GetComponent(typeof(AudioSource)))).mute = false;
            yield return new WaitForSeconds(0.3f);
            ((OpenableDoorEXTENDED)(this.theDoor.GetComponent(typeof(OpenableDoorEXTENDED)))).canClose = true;
            // An inactive object gets no Update or trigger calls, so the sequence runs once and
            // the fade stops here; at the default speed the fade is already done, since at least
            // 1.15 s pass after fadeOutTime is set.
            this.gameObject.SetActive(false);
        }
    }
    public virtual void Main()
    {
    }
}
