/*
 * Shows a flipbook of textures on a GUITexture while playing is set, picking the frame from the
 * game clock and starting the attached AudioSource with audioSequence once. The raw frame index is
 * kept in index2 and reset to zero once it reaches the frame count, so the next Update computes it
 * again and the sequence keeps wrapping.
 */
using UnityEngine;

public class ImageSequence : MonoBehaviour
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

    private bool playedAudio = false;
    private bool loadingLevel = false; 

    public virtual void Start ()
    {
    
    }

    public virtual void OnEnable ()
    {
    }

    public virtual int TexNameSort (Texture2D a, Texture2D b)
    {
        return a.name.CompareTo(b.name);
    }

    public virtual void Update ()
    {
        if(playing && index2 < frames.Length)
        {
            // Frame from time since the game started, e.g. 3.45 s at 10 fps gives 34; with 20
            // frames the modulo below shows frame 14.
            int index0 = (int)(Time.time * framesPerSecond);
            index2 = index0;
 
            //play audio once
            if(playedAudio==false && audioSequence != null)
            {
                playedAudio = true;
                ((AudioSource)GetComponent(typeof(AudioSource))).clip = audioSequence;
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
            }
           
            index0 = index0 % frames.Length;
            theScreen.texture = frames[index0];
        }       
    
        if(index2 >= frames.Length)
        {
            index2 = 0;      
        }
    
    }

}
