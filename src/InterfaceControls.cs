/*
 * Pressing F switches between fullscreen at the desktop's current resolution and a 960 by 600
 * window, with a 0.4 second lockout between switches.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class InterfaceControls : MonoBehaviour
{
    private bool isFullscreen;
    private bool changingFullscreen;

    public void Start()
    {
    }

    public void Update()
    {
        if (Input.GetKeyDown("f") && !isFullscreen && !changingFullscreen)
        {
            isFullscreen = true;
            changingFullscreen = true;
            StartCoroutine(ChangeFromFullscreen());
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        // The first branch sets changingFullscreen, so this branch cannot also fire in the same
        // frame and undo the switch.
        if (Input.GetKeyDown("f") && isFullscreen && !changingFullscreen)
        {
            isFullscreen = false;
            changingFullscreen = true;
            StartCoroutine(ChangeFromFullscreen());
            Screen.SetResolution(960, 600, false);
        }
        // Escape only clears the flag and leaves the resolution alone, so the next F press
        // requests fullscreen.
        if (Input.GetKeyDown(KeyCode.Escape) && isFullscreen)
            isFullscreen = false;
    }

    public IEnumerator ChangeFromFullscreen()
    {
        yield return new WaitForSeconds(0.4f);
        changingFullscreen = false;
    }
}
