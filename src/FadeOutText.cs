/*
 * Fades a GUIText from startColor toward endColor while fadeOutTime is set, then hides it. Update
 * launches Delay once and advances the fade each frame, and Delay clears the shared state
 * afterwards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeOutText
    : MonoBehaviour
{
    public bool fadeOutTime;

    public float fadeSpeed = 0.2f;
    public Color32 startColor;
    public Color32 endColor;

    private float fadeValue;
    private bool startedFade;

    public float waitSeconds = 2;


    // Use this for initialization
    public virtual void Start()
    {


    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (fadeOutTime)
        {
            if (startedFade == false)
            {
                startedFade = true;
                StartCoroutine(Delay());

            }
            // Lerp clamps its factor to 0..1. At fadeSpeed 0.2 a full fade takes 5 s, so the
            // default 2 s wait stops it near 0.4.
            fadeValue += Time.deltaTime * fadeSpeed;
            ((GUIText)GetComponent(typeof(GUIText))).color = Color32.Lerp(startColor, endColor, fadeValue);

        }


    }

    public System.Collections.IEnumerator Delay()
    {
        yield return new WaitForSeconds(waitSeconds);
        fadeOutTime = false;
        startedFade = false;
        fadeValue = 0;
        ((GUIText)GetComponent(typeof(GUIText))).enabled = false;
    }
}
