/*
 * Plays a footstep clip 0.06 s after this object enters a tagged trigger. Terrain uses a random
 * clip from footsteps and Wood uses one from footsteps2. onWood blocks terrain sounds, and enter
 * keeps onWood set while inside a Shed trigger until OnTriggerExit clears it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Footsteps : MonoBehaviour
{
	public GameObject linda;

	public AudioClip[] footsteps;

	public AudioClip[] footsteps2;

	public float stepPoint;

	public float stepPoint2;

	public bool onWood;

	public bool enter;

	public Footsteps()
	{
		stepPoint = 0.6f;
		stepPoint2 = 0.64f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// Terrain steps stay silent while onWood is set, so wood sounds win where both surfaces
		// touch.
		if (other.CompareTag("Terrain") && !onWood)
		{
			yield return new WaitForSeconds(0.06f);
			((AudioSource)GetComponent(typeof(AudioSource))).clip = footsteps[UnityEngine.Random.Range(0, footsteps.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
		if (other.CompareTag("Wood"))
		{
			onWood = true;
			yield return new WaitForSeconds(0.06f);
			((AudioSource)GetComponent(typeof(AudioSource))).clip = footsteps2[UnityEngine.Random.Range(0, footsteps2.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
		// This check runs after the wait above. Entering any non-Wood trigger clears onWood,
		// unless a Shed trigger is currently occupied.
		if (!other.CompareTag("Wood") && !enter)
		{
			onWood = false;
		}
		if (other.CompareTag("Shed"))
		{
			enter = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Shed"))
		{
			enter = false;
		}
	}

	public virtual void Main()
	{
	}
}
