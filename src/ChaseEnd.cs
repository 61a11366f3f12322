[System.Serializable]
public class ChaseEnd : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject myrtle;
    public UnityEngine.GameObject flashlight;
    public UnityEngine.AudioSource chaseMusic;
    public UnityEngine.GameObject player;
    public UnityEngine.GameObject note;
    public UnityEngine.AudioClip flashlightFlickerSound;
    public UnityEngine.AudioClip crySound;
    public UnityEngine.AudioSource ambience;
    public UnityEngine.GameObject followLoop1;
    public UnityEngine.GameObject followLoop2;
    public UnityEngine.GameObject lockDownTrigger1;
    public UnityEngine.GameObject lockDownTrigger2;
    public float chaseFadeOutSpeed;
    public UnityEngine.GameObject beingChasedController;
    public UnityEngine.GameObject theDoor;
    private float chaseVol;
    private bool fadeOutTime;
    public ChaseEnd()
    {
        // At speed 2 the fade runs for about half a second, since chaseVol reaches 1 after 0.5 s.
        this.chaseFadeOutSpeed = 2;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        if (this.fadeOutTime)
        {
            this.chaseVol += UnityEngine.Time.deltaTime * this.chaseFadeOutSpeed;
            // Lerp clamps t to 0..1, so once chaseVol passes 1 the volume stays at 0 even though
            // chaseVol keeps growing.
            this.chaseMusic.volume = UnityEngine.Mathf.Lerp(0.818f, 0, this.chaseVol);
        }
    }
    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below spread the scene
    /// over many frames.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.CompareTag("Player"))
        {
            ((MouseLook)(UnityEngine.Camera.main.GetComponent(typeof(MouseLook)))).enabled = false;
            ((MouseLook)(player.GetComponent(typeof(MouseLook)))).enabled = false;
            ((CameraBob1)(UnityEngine.Camera.main.GetComponent(typeof(CameraBob1)))).enabled = false;
            ((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = false;
            ((UnityEngine.AudioSource)(player.GetComponent(typeof(UnityEngine.AudioSource)))).mute = true;
            // Look, bob, movement and footstep audio are all frozen first, so the player cannot
            // turn or move while the flashlight flickers.
            this.myrtle.SetActive(false);
            ((ActivateFlickerEXTENDED)(this.flashlight.GetComponent(typeof(ActivateFlickerEXTENDED)))).flicker = false;
            ((ActivateFlickerEXTENDED)(this.flashlight.GetComponent(typeof(ActivateFlickerEXTENDED)))).myrtleEnd = true;
            // Zeroes the right rumble motor so vibration from the chase does not keep going
            // through the cutscene.
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
            ((SeeMyrtleEXTENDED)(UnityEngine.Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED)))).finalChase = false;
            ((SeeMyrtleEXTENDED)(UnityEngine.Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED)))).isLooking = false;
            this.flashlight.SetActive(false);
            // Each on/off pair plus a flicker sound makes one stutter; the gaps of 0.03 to 0.07 s
            // set its rhythm.
            yield return new UnityEngine.WaitForSeconds(0.03f);
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            this.flashlight.SetActive(true);
            yield return new UnityEngine.WaitForSeconds(0.06f);
            this.flashlight.SetActive(false);
            yield return new UnityEngine.WaitForSeconds(0.03f);
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            this.flashlight.SetActive(true);
            yield return new UnityEngine.WaitForSeconds(0.06f);
            this.flashlight.SetActive(false);
            yield return new UnityEngine.WaitForSeconds(0.07f);
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            this.flashlight.SetActive(true);
            yield return new UnityEngine.WaitForSeconds(0.03f);
            this.flashlight.SetActive(false);
            this.lockDownTrigger1.SetActive(true);
            this.lockDownTrigger2.SetActive(true);
            // The flicker component is destroyed so it cannot switch the flashlight back on while
            // the scene is still toggling it.
            UnityEngine.Object.Destroy(((ActivateFlickerEXTENDED)(this.flashlight.GetComponent(typeof(ActivateFlickerEXTENDED)))));
            // Starts the volume fade in Update; chaseVol starts at 0 and is never reset, so the
            // fade only runs once.
            this.fadeOutTime = true;
            UnityEngine.Object.Destroy(this.followLoop1);
            UnityEngine.Object.Destroy(this.followLoop2);
            this.ambience.mute = true;
            this.note.SetActive(true);
            yield return new UnityEngine.WaitForSeconds(0.2f);
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).clip = this.crySound;
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).Play();
            ((BeingChasedController)(this.beingChasedController.GetComponent(typeof(BeingChasedController)))).NotifyObjects(1);
            // Waits for the whole cry clip plus 0.4 s; a missing crySound would throw here and
            // stop the sequence.
            yield return new UnityEngine.WaitForSeconds(this.crySound.length + 0.4f);
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            this.flashlight.SetActive(true);
            yield return new UnityEngine.WaitForSeconds(0.06f);
            this.flashlight.SetActive(false);
            yield return new UnityEngine.WaitForSeconds(0.06f);
            this.flashlight.SetActive(true);
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            yield return new UnityEngine.WaitForSeconds(0.06f);
            this.flashlight.SetActive(false);
            yield return new UnityEngine.WaitForSeconds(0.07f);
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(this.flashlightFlickerSound);
            // Control is handed back only after the flashlight ends switched on, in the reverse of
            // the order it was taken away.
            this.flashlight.SetActive(true);
            ((MouseLook)(UnityEngine.Camera.main.GetComponent(typeof(MouseLook)))).enabled = true;
            ((MouseLook)(player.GetComponent(typeof(MouseLook)))).enabled = true;
            ((CameraBob1)(UnityEngine.Camera.main.GetComponent(typeof(CameraBob1)))).enabled = true;
            ((LindaControls1)(player.GetComponent(typeof(LindaControls1)))).canControl = true;
            ((UnityEngine.AudioSource)(player.GetComponent(typeof(UnityEngine.AudioSource)))).mute = false;
            yield return new UnityEngine.WaitForSeconds(0.3f);
            ((OpenableDoorEXTENDED)(this.theDoor.GetComponent(typeof(OpenableDoorEXTENDED)))).canClose = true;
            // Deactivating this object ends its Update as well, so this trigger fires once and the
            // fade stops wherever it has reached.
            this.gameObject.SetActive(false);
        }
    }
    public virtual void Main()
    {
    }
}
