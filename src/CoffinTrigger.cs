/*
 * On the player's first entry, it activates four linked objects and switches door1 and door2 from
 * OpenableDoor to LockedDoor1 with ThisDoor enabled, then removes itself.
 */
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 109
#pragma warning disable 169
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

[System.Serializable]
public class CoffinTrigger : MonoBehaviour
{
	public GameObject otherTrigger;
	public GameObject otherTrigger2;
	public GameObject otherTrigger3;
	public GameObject otherTrigger4;
	public GameObject door1;
	public GameObject door2;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player")) {
			// otherTrigger4 is activated only after both doors are switched.
			this.otherTrigger.SetActive(true);
			this.otherTrigger2.SetActive(true);
			this.otherTrigger3.SetActive(true);
			((OpenableDoor)this.door1.GetComponent(typeof(OpenableDoor))).enabled = false;
			((LockedDoor1)this.door1.GetComponent(typeof(LockedDoor1))).enabled = true;
			((OpenableDoor)this.door2.GetComponent(typeof(OpenableDoor))).enabled = false;
			((LockedDoor1)this.door2.GetComponent(typeof(LockedDoor1))).enabled = true;
			((ThisDoor)this.door1.GetComponent(typeof(ThisDoor))).enabled = true;
			((ThisDoor)this.door2.GetComponent(typeof(ThisDoor))).enabled = true;
			this.otherTrigger4.SetActive(true);
			// Destroys only this component, not the GameObject, so the collider stays but later
			// entries trigger nothing.
			UnityEngine.Object.Destroy(this);
		}
	}
	
	public virtual void Main ()
	{
	}
}
