/*
 * On the player's first entry, it zeroes the flashlight range, raises noise and saturation on the
 * main camera and turns on a blue light. One second later it enables motion blur and destroys this
 * GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 109
#pragma warning disable 169
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

[System.Serializable]
public class CoffinShootScene : MonoBehaviour
{
	public GameObject blueLight;
	public Light flashlight;
	public GameObject coffin;
	private bool done;

	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine; done blocks repeat entries during
	/// the 1 s wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player") && !this.done) {
			this.done = true;
			this.flashlight.range = 0f;
			// Effects are found by component name and set by property name through the Boo
			// runtime, so a renamed component or property fails only at run time.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("NoiseAndGrain"), "generalIntensity", 6);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("ColorCorrectionCurves"), "saturation", 1.6f);
			this.blueLight.SetActive(true);
			yield return new WaitForSeconds(1f);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "enabled", true);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.38f);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void Main ()
	{
		((Animation)this.coffin.GetComponent(typeof(Animation)))["coffin_shoot"].speed = 0.96f;
	}
}
