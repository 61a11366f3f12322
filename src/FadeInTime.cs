using System;
using UnityEngine;
using System.Collections;

/* Previously used in cutscenes
 * 
 * attach to an empty gameobject in scene
 * 
 * This script fades in from black (start of scene)
 * */

[Serializable]
public class FadeInTime : MonoBehaviour {
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		
		// Until this 1 s wait ends, the FadeInOut overlay on this object covers the screen.
		yield return new WaitForSeconds(1);
		GetComponent<FadeInOut> ().fadeTime = true;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	public virtual void Main () {
		
	}
	
}
