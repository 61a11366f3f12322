/*
 * Controls a record player: PlayFirst starts the turning animation, the static loop and the
 * PlayMusicSequence on this object. Setting shutOff1 makes the next Update destroy that sequence,
 * play skipSound, and stop both tracks 0.03 s later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class RecordMusic : MonoBehaviour
{
	public AudioSource firstTrack;

	public AudioSource secondTrack;

	public AudioSource staticLoop;

	public AudioClip lengthReference;

	public GameObject recordObject;

	public AudioClip skipSound;

	public bool shutOff1;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (shutOff1)
		{
			// Cleared first so the shutdown runs once each time the flag is set.
			shutOff1 = false;
			UnityEngine.Object.Destroy(GetComponent(typeof(PlayMusicSequence)));
			StartCoroutine(StopDelay());
		}
	}

	public virtual void PlayFirst()
	{
		((Animation)recordObject.GetComponent(typeof(Animation))).Play("record_turn");
		staticLoop.Play();
		((PlayMusicSequence)GetComponent(typeof(PlayMusicSequence))).PlayMusic();
	}

	public virtual IEnumerator StopDelay()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).clip = skipSound;
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(0.03f);
		firstTrack.Stop();
		secondTrack.Stop();
	}

	public virtual void Main()
	{
	}
}
