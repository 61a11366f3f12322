/*
 * On the player's first entry, it activates four linked objects and switches door1 and door2 by
 * turning OpenableDoorEXTENDED off and LockedDoor1EXTENDED and ThisDoorEXTENDED on, then removes
 * itself. CoffinLockEXTENDED's CoffinShake applies the reverse switch to its otherDoor2 and
 * otherDoor3.
 */
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 109
#pragma warning disable 169
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

[System.Serializable]
public class CoffinTriggerEXTENDED : MonoBehaviour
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
			this.otherTrigger.SetActive(true);
			this.otherTrigger2.SetActive(true);
			this.otherTrigger3.SetActive(true);
			((OpenableDoorEXTENDED)this.door1.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = false;
			((LockedDoor1EXTENDED)this.door1.GetComponent(typeof(LockedDoor1EXTENDED))).enabled = true;
			((OpenableDoorEXTENDED)this.door2.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = false;
			((LockedDoor1EXTENDED)this.door2.GetComponent(typeof(LockedDoor1EXTENDED))).enabled = true;
			((ThisDoorEXTENDED)this.door1.GetComponent(typeof(ThisDoorEXTENDED))).enabled = true;
			((ThisDoorEXTENDED)this.door2.GetComponent(typeof(ThisDoorEXTENDED))).enabled = true;
			this.otherTrigger4.SetActive(true);
			// Removing the component rather than the GameObject leaves the collider in place but
			// makes the trigger fire only once.
			UnityEngine.Object.Destroy(this);
		}
	}
	
	public virtual void Main ()
	{
	}
}
