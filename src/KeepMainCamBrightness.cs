/*
 * Each frame copies the main camera's ScreenBrightness value onto this object's own
 * ScreenBrightness, skipping the frame when there is no main camera or the values already match.
 */
using UnityEngine;
using System;

[Serializable]
public class KeepMainCamBrightness : MonoBehaviour
{
    public void Start()
    {

    }

    public void Update()
    {
        if (Camera.main != null && (GetComponent("ScreenBrightness") as ScreenBrightness).brightness != (Camera.main.GetComponent("ScreenBrightness") as ScreenBrightness).brightness)
            (GetComponent("ScreenBrightness") as ScreenBrightness).brightness = (Camera.main.GetComponent("ScreenBrightness") as ScreenBrightness).brightness;
    }
}
