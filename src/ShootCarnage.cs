/*
 * Fires ten separate pieces outward in a timed burst once startShooting is set. ShootParts runs as
 * a coroutine that shows the pieces one after another. It raises a per-piece flag for each one and
 * turns gravity on after a short pause. FixedUpdate reads those flags on every physics step and
 * pushes each flagged piece along referenceObject's forward axis. The two methods share only the
 * shootN flags, which the coroutine clears together at the end of the sequence.
 */
using UnityEngine;
using System.Collections;

public class ShootCarnage : MonoBehaviour {

	public float thrust;
	public Rigidbody rb;
	public Transform part1;
	public Transform part2;
	public Transform part3;
	public Transform part4;
	public Transform part5;
	public Transform part6;
	public Transform part7;
	public Transform part8;
	public Transform part9;
	public Transform part10;
	/// <summary>
	/// One-shot trigger for the burst: FixedUpdate resets it to false and starts ShootParts, so
	/// setting it once starts the sequence once.
	/// </summary>
	public bool startShooting;
	/// <summary>
	/// While a flag is true, its piece gets a push in every FixedUpdate; ShootParts is the only
	/// code that sets or clears these flags.
	/// </summary>
	private bool shoot1;
	private bool shoot2;
	private bool shoot3;
	private bool shoot4;
	private bool shoot5;
	private bool shoot6;
	private bool shoot7;
	private bool shoot8;
	private bool shoot9;
	private bool shoot10;
	public Transform referenceObject;
	
	// Use this for initialization
	void Start () {
	}
		
	void FixedUpdate() {
		if(startShooting == true) {
			startShooting = false;
			StartCoroutine("ShootParts");
		}
			
			
		if(shoot1 == true) {
			// The direction is read from referenceObject on every step, so rotating that object
			// during the burst turns the push as well; AddForce's default mode applies it as a
			// continuous force.
			part1.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot2 == true) {
			part2.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot3 == true) {
			part3.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot4 == true) {
			part4.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot5 == true) {
			part5.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot6 == true) {
			part6.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot7 == true) {
			part7.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot8 == true) {
			part8.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot9 == true) {
			part9.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}
		if(shoot10 == true) {
			part10.GetComponent<Rigidbody>().AddForce(referenceObject.forward * thrust);
			
			
		}	
	}
	
	/// <summary>
	/// The waits add up to 3.1 s (0.2+0.3+0.2+0.3+0.2+0.3+0.4+0.3+0.2+0.7). Each piece is shown and
	/// flagged before its wait, and its gravity is turned on after that wait.
	/// </summary>
	IEnumerator ShootParts() {
		part1.gameObject.SetActive(true);
		shoot1 = true;
		yield return new WaitForSeconds(0.2f);
		part1.GetComponent<Rigidbody>().useGravity = true;
		
		part2.gameObject.SetActive(true);
		shoot2 = true;
		yield return new WaitForSeconds(0.3f);
		part2.GetComponent<Rigidbody>().useGravity = true;
		
		part3.gameObject.SetActive(true);
		shoot3 = true;
		yield return new WaitForSeconds(0.2f);
		part3.GetComponent<Rigidbody>().useGravity = true;
		
		part4.gameObject.SetActive(true);
		shoot4 = true;
		yield return new WaitForSeconds(0.3f);
		part4.GetComponent<Rigidbody>().useGravity = true;
		
		part5.gameObject.SetActive(true);
		shoot5 = true;
		yield return new WaitForSeconds(0.2f);
		part5.GetComponent<Rigidbody>().useGravity = true;
		
		part6.gameObject.SetActive(true);
		shoot6 = true;
		yield return new WaitForSeconds(0.3f);
		part6.GetComponent<Rigidbody>().useGravity = true;
		
		part7.gameObject.SetActive(true);
		shoot7 = true;
		yield return new WaitForSeconds(0.4f);
		part7.GetComponent<Rigidbody>().useGravity = true;
		
		part8.gameObject.SetActive(true);
		shoot8 = true;
		yield return new WaitForSeconds(0.3f);
		
		part9.gameObject.SetActive(true);
		shoot9 = true;
		yield return new WaitForSeconds(0.2f);
		part9.GetComponent<Rigidbody>().useGravity = true;
		
		part10.gameObject.SetActive(true);
		shoot10 = true;
		yield return new WaitForSeconds(0.7f);
		part8.GetComponent<Rigidbody>().useGravity = true;
		part10.GetComponent<Rigidbody>().useGravity = true;
		
		// Because every flag is cleared only here, each piece keeps being pushed until the end:
		// piece 1 for the full 3.1 s, piece 10 for 0.7 s.
		shoot1  = false;
		shoot2 = false;
		shoot3 = false;
		shoot4 = false;
		shoot5 = false;
		shoot6 = false;
		shoot7 = false;
		shoot8 = false;
		shoot9 = false;
		shoot10 = false;
	}
}
