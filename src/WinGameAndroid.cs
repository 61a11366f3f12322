/*
 * Times a run and ends it when the player clicks inside this trigger while canWin is set. Delay
 * then fades out, hides myrtle, computes the score and loads the results scene, and this object
 * survives that load. Update splits elapsed time into hours, minutes and seconds and counts the
 * shown score up to the total. It also writes the time, bonus and score into the Results text.
 * Once the total is reached, a mouse release loads the menu, and reaching the menu destroys this
 * object and kong.
 */
using UnityEngine;
using System.Collections;

public class WinGameAndroid : MonoBehaviour {

public bool enter = false;
public GameObject chaseMusic;
public GameObject myrtle;
public AudioClip breakSound;
public bool canWin = false;
public bool hasShown = false;
public int storeScore;
public AudioClip countSound;
public bool hasPlayed = false;
public AudioClip finalSound;
public bool triggered = false;
public bool hUnder10 = false;
public bool mUnder10 = false;
public bool sUnder10 = false;
public bool lastResort = false;
public bool showResults = false;
public float clickToExit = 0;
public bool canExit = false;
public float gameTimer;
public int minutes;
public int hours;
public bool gameInProgress = true;
public GameObject kong;
public int finalScore;
public int tempScore = 30000;
public int timeScore2;
public int timeScore;
public bool showScore = false;
public bool countUp = false;
public bool canCount = true;

public bool counting = false;

public float gameTime;


public void Start()
{
	// Together these keep this object, and with it the timers and score, alive through the results
	// scene load.
	DontDestroyOnLoad(gameObject);
	DontDestroyOnLoad(this);
}


public void Update() 
{
if (gameInProgress == true) gameTimer += 1 * Time.deltaTime;
if (gameInProgress == true) gameTime += 1 * Time.deltaTime;

// canWin is cleared first, so later clicks do nothing. SeeMyrtle is flagged as triggered before
// the ending coroutine starts.
if ((enter == true) && Input.GetMouseButtonDown(0) && canWin == true)
	{
		canWin = false;
		Camera.main.GetComponent<SeeMyrtle>().triggered = true;
		StartCoroutine(Delay());
		GetComponent<AudioSource>().PlayOneShot(breakSound);
	}

	

// This check comes before the seconds rollover, so a minute added this frame carries into hours
// only on the next frame.
if (minutes > 59)
{
minutes = 0;
hours += 1;
}


// gameTimer holds only the seconds of the current minute and resets each time it reaches 60.
// gameTime keeps the unbroken total used for the time bonus.
if (gameTimer >= 60)
{
gameTimer = 0;
minutes += 1;
}

// clickToExit counts the seconds since results appeared. For the first 2 of them the Controls text
// is disabled every frame.
if (showResults == true) clickToExit += 1 * Time.deltaTime;

if (showResults == true && clickToExit < 2) GameObject.Find("Controls").GetComponent<GUIText>().enabled = false;

if ((canExit == true) && Input.GetMouseButtonUp(0)) Application.LoadLevel("menu");

// The shown score climbs 40 per frame and is clamped to storeScore. For example, 1000 is reached
// exactly after 25 frames, while 1010 overshoots to 1040 and clamps back. On the frame the total
// is reached, the final sound plays once and the count ticks stop.
if ((showScore == true))
{	
	if (finalScore < storeScore)
	{
	finalScore = finalScore + 40;
	countUp = true;
	}
if (finalScore > storeScore)
	{
	finalScore = storeScore;
	}
	
if (finalScore == storeScore && hasPlayed == false) 
{
	GetComponent<AudioSource>().PlayOneShot(finalSound);
	StartCoroutine(Delay2());
	hasPlayed = true;
	canCount = false;
}
}
	

if (showResults == true && hasShown == false) GameObject.Find("Results").GetComponent<GUIText>().text = "Time: " + string.Format ("{0:00}:{1:00}:{2:00}", hours, minutes, Mathf.Floor(gameTimer)) + "\n \n Time Bonus: " + timeScore + "\n \nScore: " + finalScore;

if (Application.loadedLevelName == "results" && showResults == false) showResults = true;

if (Application.loadedLevelName == "menu")
{
	Destroy(kong);
	Destroy(gameObject);
}

}

public void OnTriggerEnter (Collider other) {
if (other.CompareTag("Player") && canWin == true) enter = true;

}


public void OnTriggerExit (Collider other) {
if (other.CompareTag("Player") && canWin == true) enter = false;

}


/// <summary>
/// Fading, muting and scoring happen at once. Because this object persists, the coroutine carries
/// on into the results scene, and 2.4 seconds after the load it starts the count-up.
/// </summary>
public IEnumerator Delay () {
Camera.main.GetComponent<FadeInOut>().fadeOut();
myrtle.GetComponent<AudioSource>().mute = true;
myrtle.SetActive(false);
CalculateScore();
chaseMusic.GetComponent<AudioSource>().mute = true;
gameInProgress = false;
yield return new WaitForSeconds(2);
GetComponent<AudioSource>().volume = 1;
Application.LoadLevel("results");
yield return new WaitForSeconds(2.4f);
InvokeRepeating("PlayCount", 0, 0.1f);
showScore = true;
}


/// <summary>
/// The total is SeeMyrtle's closePoints plus five times the seconds left out of tempScore. For
/// example, 500 points at gameTime 100 gives timeScore 29900, timeScore2 149500 and storeScore
/// 150000. A run longer than tempScore seconds makes the bonus negative.
/// </summary>
public void CalculateScore()
{
int roundGameTimer = Mathf.RoundToInt(gameTimer);


// gameTimer stays under 60 here, so this clamp only touches seconds.
if (gameTimer > tempScore) gameTimer = tempScore;

	if (hours < 10) hUnder10 = true;

	if (minutes < 10) mUnder10 = true;

	if (gameTimer < 10) sUnder10 = true;

		
	
		finalScore = Camera.main.GetComponent<SeeMyrtle>().closePoints;
	
	

	// The cast drops the fraction, so gameTime 100.7 gives 29899.
	timeScore = (int)((tempScore - gameTime) * 1);	
	
	timeScore2 = (timeScore * 5);
	
	storeScore = finalScore + timeScore2;

}



/// <summary>
/// InvokeRepeating calls this every 0.1 seconds. After canCount is cleared it keeps running but
/// plays nothing.
/// </summary>
public void PlayCount()
{


if (canCount == true)
{
	GetComponent<AudioSource>().clip = countSound;
	GetComponent<AudioSource>().Play();

}


}


/// <summary>
/// Once the total is reached, this waits 0.1 seconds, then stops the results text updating and lets
/// a mouse release go to the menu.
/// </summary>
public IEnumerator Delay2()
{
yield return new WaitForSeconds(0.1f);
hasShown = true;
canExit = true;

}
}
