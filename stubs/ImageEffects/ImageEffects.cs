// Stand-ins for the camera's image effects (Standard Assets): components that hold the values the
// game sets. Nothing is rendered here, so they only keep them for the game and a run to read.
using UnityEngine;

public class MotionBlur : MonoBehaviour { public float blurAmount = 0.8f; }
public class NoiseAndGrain : MonoBehaviour { public float generalIntensity = 0.5f; }
public class GlobalFog : MonoBehaviour { public float heightDensity = 2; }
public class ColorCorrectionCurves : MonoBehaviour { public float saturation = 1; }
public class VignetteAndChromaticAberration : MonoBehaviour { public float intensity = 0.375f, blur, chromaticAberration = 0.2f; }
public class ScreenBrightness : MonoBehaviour { public float brightness = 1; }
