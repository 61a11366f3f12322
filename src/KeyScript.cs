/*
 * Lets the player pick up a key. A collider tagged Player sets inZone when it enters the trigger.
 * While inZone is set and Return is pressed that frame, Update calls GetKey on theDoor's
 * LockedDoor1 component and then destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyScript : MonoBehaviour
{
    public bool gotKey = default;
    public GameObject player;
    public bool inZone;
    public int zoom = 20;
    public int normal = 60;
    public float smooth = 5f;
    public Transform item;
    public GameObject theDoor;
    public object lockedDoor;
    public object mainCam;
    public GameObject key;
    public GameObject amyObject;

    public virtual void Start()
    {
    }

    public virtual bool HasKey()
    {
        player = GameObject.FindWithTag("Player");

        return gotKey;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Only the player counts, so another collider coming or going leaves it as it is.
        if (other.CompareTag("Player")) inZone = true;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Leaving clears the zone, so Return does nothing once the player walks away.
        if (other.CompareTag("Player")) inZone = false;
    }

    public virtual void Update()
    {
        if (inZone && Input.GetKeyDown("return"))
        {
            print("Picked Up Key");
            ((LockedDoor1)theDoor.GetComponent(typeof(LockedDoor1))).GetKey();
            // Destroying the key object ends its Update, so the pickup runs once.
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
        mainCam = GameObject.Find("MainCamera");
    }

    public KeyScript() : base()
    {
        zoom = 20;
        normal = 60;
        smooth = 5;
    }
}
