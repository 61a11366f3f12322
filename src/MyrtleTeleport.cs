/*
 * When the player first enters this trigger, it sets the creature's raging flag, waits a tenth of
 * a second, then raises its path speed to 6 and walk animation speed, starts its scream, and
 * removes itself.
 */
using UnityEngine;
using System.Collections;

public class MyrtleTeleport : MonoBehaviour
{
	
	public GameObject myrtle;
	
	public Transform myrtlePos;
	
	private bool done;
	
	void Start (){

	}

	
	void Update (){

	}
	
	public IEnumerator OnTriggerEnter (Collider other){
	    if (other.CompareTag("Player") && !done){
	        done = true;

	        myrtle.GetComponent<FinalChase>().raging = true;
	        
	        yield return new WaitForSeconds(0.1f);
	        
	        myrtle.GetComponent<AIPath>().speed = 6;
	        myrtle.GetComponent<Animation>()["jillison_walk"].speed = 4.8f;
	        myrtle.GetComponent<MyrtleRage>().scream = true;
	        
	        
	        
	        Destroy(this);
	    }
	}
}
