/*
 * When a Player-tagged collider first enters, turns on the blocker and, depending on the inspector
 * flags, starts the ambience's "turn_down_4" animation together with the record's first track and
 * switches the main camera's effect animation and MemoryBlur coroutines. The done flag limits this
 * to one run per component.
 */
using UnityEngine;

public class ActivateBlocker : MonoBehaviour
{
	public GameObject blocker;
	public bool ambienceTrigger;
	public GameObject ambience;
	public GameObject recordMusic;
	public bool changeEffects1;
	public bool changeEffects2;
	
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
			if(!ambienceTrigger)
				blocker.SetActive(true);
			else{
				blocker.SetActive(true);
				((Animation)ambience.GetComponent(typeof(Animation))).Play("turn_down_4");
				((RecordMusic)recordMusic.GetComponent(typeof(RecordMusic))).PlayFirst();
			}
			// Both effect flags may be set: BlurLoop1 is then started and stopped in the same
			// call, leaving only BlurLoop2 running.
			if(changeEffects1){
			    ((Animation)Camera.main.GetComponent(typeof(Animation))).Play("decrease_effects_1");
			    ((MemoryBlur)Camera.main.GetComponent(typeof(MemoryBlur))).StartCoroutine("BlurLoop1");
			}
			if(changeEffects2){
				((Animation)Camera.main.GetComponent(typeof(Animation))).Play("decrease_effects_2");
				((MemoryBlur)Camera.main.GetComponent(typeof(MemoryBlur))).StopCoroutine("BlurLoop1");
				((MemoryBlur)Camera.main.GetComponent(typeof(MemoryBlur))).StartCoroutine("BlurLoop2");
			}
		}
	}
}
