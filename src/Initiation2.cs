using UnityEngine;
using System;
using System.Collections;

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
        // Only an instance with firstScene set survives scene loads. Any other is destroyed along
        // with its scene.
        if (firstScene)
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

    /// <summary>
    /// Sends the timed mode's score to the page, as RammableDoor sends its badge, and ends the
    /// results screen through the Yes button's SubmitScore.
    /// </summary>
    public IEnumerator SubmitScore()
    {
        finalScore = Mathf.RoundToInt(((WinGame)FindObjectOfType(typeof(WinGame))).finalScore);
        return Send("Timed Score");
    }

    /// <summary>
    /// The story mode's score, handed over by WinGameEXTENDED, sent the same way.
    /// </summary>
    public IEnumerator SubmitScore2()
    {
        return Send("Story Score");
    }

    private IEnumerator Send(string statName)
    {
        GameObject yes = GameObject.Find("Yes");
        if (isKongregate)
        {
            Application.ExternalCall("kongregate.stats.submit", statName, finalScore);
            yes.SendMessage("SuccessSending");
        }
        else
        {
            yes.SendMessage("ErrorSending");
            yield return new WaitForSeconds(2);
            Application.LoadLevel("menu");
        }
    }
}
