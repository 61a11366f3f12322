/*
 * Plays music1 immediately and, when music2 is set, schedules it on the audio DSP clock to start
 * once firstClip's length, cached in Start, has passed.
 */
using UnityEngine;

[System.Serializable]
public class PlayMusicSequence : MonoBehaviour
{
	public AudioSource music1;
	public AudioSource music2;
	public float delaySeconds;
	public AudioClip firstClip;
	
	private float firstMusicLength;
	
	public void Start()
	{
		firstMusicLength = firstClip.length;
	}
	
	public void Update()
	{
	
	}
	
	public void PlayMusic()
	{
		music1.Play();
		
		if (music2 != null)
		music2.PlayScheduled(AudioSettings.dspTime + firstMusicLength);
	}
}
