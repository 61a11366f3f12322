/*
 * Lets the player take a key once while their "Sight" collider overlaps this trigger: the trigger
 * handlers track the overlap in entered, and Update, on a left click or the 360_AButton, plays the
 * key sound, gives the door its key and hides this object.
 */
using UnityEngine;

[System.Serializable]
public class CoffinKeySullivan : MonoBehaviour
{
    public AudioClip keySound;
    public GameObject vRoomDoor;
    public bool entered;
    private bool done;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        // Both inputs need entered; done and the disable below each keep the pickup to a single
        // time.
        if ((this.entered && Input.GetMouseButtonDown(0) && !this.done) || (this.entered && Input.GetButtonDown("360_AButton") && !this.done))
        {
            this.done = true;
            ((AudioSource)(this.GetComponent(typeof(AudioSource)))).PlayOneShot(this.keySound);
            ((LockedDoor1EXTENDED)(this.vRoomDoor.GetComponent(typeof(LockedDoor1EXTENDED)))).hasKey = true;
            ((Renderer)(this.GetComponent(typeof(Renderer)))).enabled = false;
            this.enabled = false;
        }
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Sight")) this.entered = true;
    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Sight")) this.entered = false;
    }
    public virtual void Main()
    {
    }
}
