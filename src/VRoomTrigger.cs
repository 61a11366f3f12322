/*
 * Each instance is one of two zones, marked by inTrigger or outTrigger. It reports the player's
 * presence to the VRoomAmbience on ambCtrlr, setting enteredIn or enteredOut on entry and clearing
 * it on exit. Leaving a zone also sets the camera's Footsteps3 surface: hard floor after leaving
 * the outer zone, carpet after leaving the inner one. In the doorway both flags are true.
 */
using UnityEngine;

[System.Serializable]
public class VRoomTrigger : MonoBehaviour
{
	public bool inTrigger;
	public bool outTrigger;
	public GameObject otherTrigger;
	public bool entered;
	public GameObject ambCtrlr;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player")) {
			if (outTrigger) {
				(ambCtrlr.GetComponent(typeof(VRoomAmbience))as VRoomAmbience).enteredOut = true;
			}
			if (inTrigger) {
				(ambCtrlr.GetComponent(typeof(VRoomAmbience))as VRoomAmbience).enteredIn = true;
			}
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player")) {
			if (outTrigger) {
				(ambCtrlr.GetComponent(typeof(VRoomAmbience))as VRoomAmbience).enteredOut = false;
				(Camera.main.GetComponent(typeof(Footsteps3))as Footsteps3).onCarpet = false;
				(Camera.main.GetComponent(typeof(Footsteps3))as Footsteps3).onHardFloor = true;
			}
			if (inTrigger) {
				(ambCtrlr.GetComponent(typeof(VRoomAmbience))as VRoomAmbience).enteredIn = false;
				(Camera.main.GetComponent(typeof(Footsteps3))as Footsteps3).onHardFloor = false;
				(Camera.main.GetComponent(typeof(Footsteps3))as Footsteps3).onCarpet = true;
			}
		}
	}
	public virtual void Main()
	{
	}
}
