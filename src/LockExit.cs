/*
 * When the player first enters this trigger, it removes the paired trigger's script, shows a
 * prompt, blocks pausing, plays a monitor sound, then closes the exit bar by animation. Two
 * coroutines timed off that animation's length start music and a short controller rumble. The
 * announcement plays after the bar closes, pausing returns 0.6 s later, and the component finally
 * destroys itself.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LockExit : MonoBehaviour
{
    public AudioClip monitorSound;
    public GameObject exitLockBar;
    public GameObject exitLockBarPrompt;
    public AudioSource lockDownAnnouncement;
    public GameObject player;
    public AudioSource nervousMusic;
    public GameObject otherTrigger;
    public GameObject flashlight;
    /// <summary>
    /// Set on the first player entry so later entries skip the whole sequence.
    /// </summary>
    private bool entered;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (RuntimeServices.EqualityOperator(other.tag, "Player") && !RuntimeServices.EqualityOperator(entered, true))
        {
            entered = true;
            // Removing the paired trigger's script lets only the first trigger the player enters
            // run the lockdown.
            UnityEngine.Object.Destroy(((LockExit)otherTrigger.GetComponent(typeof(LockExit))));
            exitLockBarPrompt.active = true;
            ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
            ((AudioSource)GetComponent(typeof(AudioSource))).clip = monitorSound;
            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
            yield return new WaitForSeconds(2);
            ((Animation)exitLockBar.GetComponent(typeof(Animation))).Play("exit_bar_close");
            StartCoroutine(StringsDelay());
            StartCoroutine(VibrationDelay());
            // With a 1.0 s animation this waits 1.4 s, so the announcement plays 3.4 s after
            // entry.
            yield return new WaitForSeconds(((Animation)exitLockBar.GetComponent(typeof(Animation)))["exit_bar_close"].length + 0.4f);
            lockDownAnnouncement.Play();
            yield return new WaitForSeconds(0.6f);
            ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
        }
    }

    public virtual System.Collections.IEnumerator StringsDelay()
    {
        // With a 1.0 s animation, the music starts 3.6 s after the bar begins closing.
        yield return new WaitForSeconds(((Animation)exitLockBar.GetComponent(typeof(Animation)))["exit_bar_close"].length + 2.6f);
        nervousMusic.Play();
    }

    public virtual System.Collections.IEnumerator VibrationDelay()
    {
        // The rumble starts 0.02 s before the bar finishes closing and lasts 0.4 s.
        yield return new WaitForSeconds(((float)((Animation)exitLockBar.GetComponent(typeof(Animation)))["exit_bar_close"].length - 0.02f));
        RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0.2f);
        yield return new WaitForSeconds(0.4f);
        RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
        yield return new WaitForSeconds(3);
        // This ends about 3.4 s after the animation, later than the other two coroutines, so
        // removing the component cuts no pending step short.
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
