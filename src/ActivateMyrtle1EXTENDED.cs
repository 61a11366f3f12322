/*
 * On player contact, activates the myrtle object, enables its MyrtleSpawnEXTENDED and sets flicker
 * on the flashlight's ActivateFlickerEXTENDED. Setting flicker also makes that component start its
 * Delay rumble. The trigger object is destroyed 0.1 seconds later.
 */
using UnityEngine;
using System.Collections;

public class ActivateMyrtle1EXTENDED : MonoBehaviour
{
	public GameObject myrtle;
	public GameObject flashlight;
	
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
	public virtual IEnumerator  OnTriggerEnter ( Collider other  ){
 	 	if(other.CompareTag("Player")){
		 	myrtle.SetActive(true);
			((MyrtleSpawnEXTENDED)myrtle.GetComponent(typeof(MyrtleSpawnEXTENDED))).enabled = true;
			((ActivateFlickerEXTENDED)flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).flicker = true;
			yield return new WaitForSeconds (0.1f);
			Destroy(this.gameObject);
		}
	}
}
