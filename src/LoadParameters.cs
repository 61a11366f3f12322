/*
 * After a short delay, copies scoreToApply from the SaveGame on this object into
 * SeeMyrtleEXTENDED.closeFloat, then removes this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadParameters : MonoBehaviour {

	public virtual void  Start (){
		StartCoroutine(Delay());
	}
	
	public virtual void  Update (){
	}
	
	public virtual IEnumerator  Delay (){
		yield return new WaitForSeconds(0.14f);
		(GetComponent(typeof(SeeMyrtleEXTENDED)) as SeeMyrtleEXTENDED).closeFloat = (GetComponent("SaveGame") as SaveGame).scoreToApply;
		yield return new WaitForSeconds(0.2f);
		Destroy(this);
	}
	
	public virtual void  Main (){
	}
}
