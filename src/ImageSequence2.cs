/*
 * Plays a name-sorted flipbook of textures on a GUITexture, timed from this scene's load, starts
 * an audio clip once, then loads levelToLoad. Three paths end it: pressing space, the raw frame
 * index reaching the frame count, or the Delay coroutine's fixed wait. loadingLevel lets only the
 * first of these show blackTex and call Application.LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class ImageSequence2 : MonoBehaviour
{
    public Texture2D[] frames;
    public Texture2D[] theFrames;

    public string numberString;
    public int frameNumber = 0;
    public float framesPerSecond = 10;
    public string myString;
    public string newString;

    public bool playing;
    public GUITexture theScreen;
    public GUITexture theScreen2;
    public bool playing2;
    public int frameCount = 0;

    public AudioClip audioSequence;
    public Texture2D blackTex;

    public string levelToLoad;

    public int index2 = 0;

    public float secondsToDelay;
    public AudioSource introAudioObj;

    private bool playedAudio = false;
    private bool loadingLevel = false; 

    public virtual void Start ()
    {
        StartCoroutine("Delay");   
    }

    public virtual void OnEnable ()
    {
        // OnEnable runs before Start and the first Update, so frames are in name order before
        // playback reads them.
        System.Array.Sort(frames, TexNameSort);   
    }

    public virtual int TexNameSort (Texture2D a, Texture2D b)
    {
        return a.name.CompareTo(b.name);
    }

    public virtual void Update ()
    {
        // GetKeyDown fires once per press, and the flag stops a second press from loading the
        // level again.
        if(Input.GetKeyDown("space") && loadingLevel==false)
        {
            loadingLevel = true;
            playing = false;
            theScreen.texture = blackTex;
            introAudioObj.Stop();
  
            Application.LoadLevel(levelToLoad);  
        }
            
        if(playing && index2 < frames.Length)
        {
            // Time since this scene loaded, so the sequence starts at frame 0 when the scene opens
            // rather than partway through.
            int index0 = (int)(Time.timeSinceLevelLoad * framesPerSecond);
            index2 = index0;
 
            //play audio once
            if(playedAudio==false)
            {
                playedAudio = true;
                ((AudioSource)GetComponent(typeof(AudioSource))).clip = audioSequence;
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
            }
            
            index0 = index0 % frames.Length;
            theScreen.texture = frames[index0];
        }
    
        // Ends once the raw index reaches the frame count, e.g. 100 frames at 10 fps about 10 s
        // after this scene loaded.
        if(playing && index2 >= frames.Length && loadingLevel==false)
        {
            loadingLevel = true;
            playing = false;
            theScreen.texture = blackTex;
            
            Application.LoadLevel(levelToLoad);
        }
    
    }

    /// <summary>
    /// Started by name in Start; after its wait it stops the intro audio and loads the level,
    /// unless space or the end of the frames already did.
    /// </summary>
    public virtual IEnumerator Delay ()
    {
        yield return new WaitForSeconds(17.371f);
        if(loadingLevel==false)
        {
            loadingLevel = true;
            theScreen.texture = blackTex;
            introAudioObj.Stop();
            
            Application.LoadLevel(levelToLoad);
        }
    }
}
