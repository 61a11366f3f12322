/*
 * Lets the player pull a lever once. While a Sight collider is inside this trigger and
 * finalSceneObject's FinalScene allows fuse pickup, a click or A press sets done and starts
 * PullLever. PullLever plays lever_down_activate, then 0.3 s later puts unlitMaterial in the light
 * object's second material slot and switches redLight off.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LeverActivate : MonoBehaviour {
	public GameObject lever;
	public GameObject finalSceneObject;
	public Light redLight;
	public GameObject lightObject;
	public Material unlitMaterial;

	private bool done = false;
	private bool enter = false;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		if((((enter==true && Input.GetMouseButtonDown(0) && done==false) && (finalSceneObject.GetComponent(typeof(FinalScene)) as FinalScene).canPickupFuses==true) || (enter==true && Input.GetButtonDown("360_AButton") && done==false) && (finalSceneObject.GetComponent(typeof(FinalScene)) as FinalScene).canPickupFuses==true)){
			done = true;
			StartCoroutine(PullLever());
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other   ){
		if(other.CompareTag("Sight")){
			enter = true;
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other   ){
		if(other.CompareTag("Sight")){
			enter = false;
		}
	}
	
	public virtual IEnumerator  PullLever (){
		((lever.GetComponent(typeof(Animation))) as Animation).Play("lever_down_activate");
		yield return new WaitForSeconds(0.3f);
		// materials returns a copy, so the edited array is assigned back; slot 1 needs at least
		// two materials.
		var mats = (lightObject.GetComponent(typeof(Renderer)) as Renderer).materials;
		mats[1] = unlitMaterial;
		(lightObject.GetComponent(typeof(Renderer)) as Renderer).materials = mats;
		redLight.enabled = false;
	}
	
	public virtual void  Main (){
	}
}
