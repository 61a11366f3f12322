using UnityEngine;
using System;

[Serializable]
public class Initiation2 : MonoBehaviour
{
    public bool isKongregate;
    public bool firstScene = true;
    public int userId;
    public string username = "Guest";
    public string gameAuthToken = string.Empty;
    public bool oneRam;
    public bool rammedOnce;
    public bool fastFinish;
    public bool tooClose;
    // score
    public int finalScore;
    
    public void Start()
    {
        bool flag = true;
        // Only an instance with firstScene set survives scene loads. Any other is destroyed along
        // with its scene.
        if (firstScene == flag)
            DontDestroyOnLoad(gameObject);
    }

    public void Update()
    {
    }

    // general interface
    /// <summary>
    /// Called by Kongregate API JS when API loaded.
    /// </summary>
    public void OnKongregateAPILoaded(object userInfoString)
    {
        // The passed user info is not read, so userId, username and gameAuthToken keep their
        // current values.
        isKongregate = true;
    }
}
