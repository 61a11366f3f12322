/*
 * Shows the sign object only while doors 1 to 5 are closed and door 6 is open, and hides it in
 * every other combination, checking each frame.
 */
using System;
using UnityEngine; 

[Serializable]
public class AttentionSignController : MonoBehaviour {
	public GameObject door1;
	public GameObject door2;
	public GameObject door3;
	public GameObject door4;
	public GameObject door5;
	public GameObject door6;
	private OpenableDoorEXTENDED door1Script;
	private OpenableDoorEXTENDED door2Script;
	private OpenableDoorEXTENDED door3Script;
	private OpenableDoorEXTENDED door4Script;
	private OpenableDoorEXTENDED door5Script;
	private OpenableDoorEXTENDED door6Script;
	public GameObject sign;

	/// <summary>
	/// Caches each door's OpenableDoorEXTENDED; every door object needs that component, or Update
	/// fails on a null reference.
	/// </summary>
	public void Start () {
		door1Script = door1.GetComponent<OpenableDoorEXTENDED>();
		door2Script = door2.GetComponent<OpenableDoorEXTENDED>();
		door3Script = door3.GetComponent<OpenableDoorEXTENDED>();
		door4Script = door4.GetComponent<OpenableDoorEXTENDED>();
		door5Script = door5.GetComponent<OpenableDoorEXTENDED>();
		door6Script = door6.GetComponent<OpenableDoorEXTENDED>();
	}

	public void Update () {
		if (door1Script.open == false && door2Script.open == false && door3Script.open == false && door4Script.open == false &&
			door5Script.open == false && door6Script.open == true) {
			// These state checks mean SetActive is called only when the sign actually changes.
			if(sign.active == false) {
				sign.SetActive(true);
			}
		} else {
			if(sign.active) {
				sign.SetActive(false);
			}
		}
	}
}
