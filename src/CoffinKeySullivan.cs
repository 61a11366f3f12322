[System.Serializable]
public class CoffinKeySullivan : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip keySound;
    public UnityEngine.GameObject vRoomDoor;
    public bool entered;
    private bool done;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        // The mouse and the gamepad A button act the same; pickup only works while the Sight
        // collider overlaps.
        if ((this.entered && UnityEngine.Input.GetMouseButtonDown(0) && !this.done) || (this.entered && UnityEngine.Input.GetButtonDown("360_AButton") && !this.done))
        {
            // done is set first, so the key is only ever taken once even though the component
            // stays on the object.
            this.done = true;
            ((UnityEngine.AudioSource)(this.GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(this.keySound);
            ((LockedDoor1EXTENDED)(this.vRoomDoor.GetComponent(typeof(LockedDoor1EXTENDED)))).hasKey = true;
            ((UnityEngine.Renderer)(this.GetComponent(typeof(UnityEngine.Renderer)))).enabled = false;
            // The object stays active so the key sound from its AudioSource can finish playing.
            this.enabled = false;
        }
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.CompareTag("Sight")) this.entered = true;
    }
    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
        if (other.CompareTag("Sight")) this.entered = false;
    }
    public virtual void Main()
    {
    }
}
