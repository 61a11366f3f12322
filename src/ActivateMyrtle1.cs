/*
 * On player contact, activates the myrtle object, enables its MyrtleSpawn component and sets
 * flicker on the flashlight's ActivateFlicker. It then waits 0.1 seconds and destroys its own game
 * object.
 */
using UnityEngine;
using System.Collections;

public class ActivateMyrtle1 : MonoBehaviour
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
			((MyrtleSpawn)myrtle.GetComponent(typeof(MyrtleSpawn))).enabled = true;
			((ActivateFlicker)flashlight.GetComponent(typeof(ActivateFlicker))).flicker = true;
			yield return new WaitForSeconds (0.1f);
			Destroy(this.gameObject);
		}
	}
}
