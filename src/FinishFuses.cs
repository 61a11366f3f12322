/*
 * Lets the player fit fuses a single time. While a collider tagged Sight is inside this trigger, a
 * left click or the 360_AButton plays the replace sound, shows the fuses and the lever, and hides
 * the prompt text.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishFuses : MonoBehaviour
{
	public AudioClip fusesReplaceSound;

	public GameObject fusesObject;

	public GameObject activeLever;

	public GUIText fuseText;

	private bool enter;

	private bool done;

	public FinishFuses()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if ((enter && Input.GetMouseButtonDown(0) && !done) || (enter && Input.GetButtonDown("360_AButton") && !done))
		{
			// This is set first, so later clicks inside the trigger do nothing.
			done = true;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(fusesReplaceSound);
			fusesObject.SetActive(true);
			activeLever.SetActive(true);
			fuseText.enabled = false;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Sight"))
		{
			enter = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Sight"))
		{
			enter = false;
		}
	}

	public virtual void Main()
	{
	}
}
