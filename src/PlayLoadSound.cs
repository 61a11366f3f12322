/*
 * Keeps a sound object alive across a scene load and plays one of two start clips when asked, then
 * destroys itself as soon as any scene other than "menu" loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[System.Serializable]
public class PlayLoadSound : MonoBehaviour
{
    public PlayLoadSound()
    {
    }
    public AudioClip timedModeStart;
    public AudioClip storyModeStart;
    public new virtual void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    }

    public new virtual void Update()
    {
        if (RuntimeServices.EqualityOperator(Application.loadedLevel, "scene_1"))
        {
        }
    }

    public virtual void PlaySound(int soundInt)
    {
        // Code 1 plays the timed-mode clip and code 2 the story-mode clip; any other value plays
        // nothing.
        if (soundInt == 1)
            ((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(timedModeStart);
        if (soundInt == 2)
            ((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(storyModeStart);
    }

    public virtual void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName != "menu")
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
