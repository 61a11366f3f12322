/*
 * The first time a Player-tagged collider enters, activates every object in one inspector array,
 * then deactivates every object in the other, and ignores later entries.
 */
using UnityEngine;

public class ActivateObjectsOnTrigger : MonoBehaviour
{
	public GameObject[] objectsToActivate;
	public GameObject[] objectsToDeactivate;
	private bool done;
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.CompareTag("Player")&&!done){
			done = true;
			foreach(GameObject o in objectsToActivate){
				o.SetActive(true);
			}
			// This runs after activation, so an object listed in both arrays ends up inactive.
			foreach(GameObject o in objectsToDeactivate){
				o.SetActive(false);
			}
		}
	
	}
}
