/*
 * Ends a run when the player, inside this trigger while canWin is set and the pause menu isn't
 * paused, clicks or presses the A button. Delay then blocks pausing, fades out and scores the run.
 * It shows a survival message, removes a Point-tagged object, zeroes the lock-pick count, mutes
 * the screeching and earthquake sources and loads the next scene by build index. This object
 * survives that load, so the coroutine carries on there: it finds the new Linda, starts the count
 * ticks, plays the final monitor message and turns on the score count-up. Update drives that
 * count-up until Delay2 offers a score submission or a way back to the menu. Reaching the menu
 * scene destroys this object and kong.
 */
using UnityEngine;
using System.Collections;

public class WinGameEXTENDED : MonoBehaviour {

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
public GameObject gameJolt;
public float finalScore;
public int tempScore = 30000;
public int timeScore2;
public int timeScore;
public bool showScore = false;
public bool countUp = false;
public bool canCount = true;
public bool counting = false;
public float gameTime;
public bool oneRam = false;
public bool isStandalone = false;
public GameObject player;
public bool isExtended4 = false;
public GameObject sullivan;

public AudioClip finalMonitorMessage;
public AudioSource screeching;
public AudioSource earthquakeLoop;

public GameObject scoreKeeper;
public GameObject flashlight;


public void Start()
{
DontDestroyOnLoad(gameObject);
DontDestroyOnLoad(this);
}


public void Update() 
{
	if (gameInProgress == true) gameTimer += 1 * Time.deltaTime;
	if (gameInProgress == true) gameTime += 1 * Time.deltaTime;

	// By C# precedence the two && chains are joined by ||. Either a left click or 360_AButton ends
	// the run, and each works only while enter and canWin are true and the pause menu is not
	// paused.
	if ((enter == true) && Input.GetMouseButtonDown(0) && canWin == true && !(player.GetComponent<PauseMenuEXTENDED>().paused) || (enter == true) && Input.GetButtonDown("360_AButton") && canWin == true && !(player.GetComponent<PauseMenuEXTENDED>().paused))
	{

		canWin = false;
		// Pausing is blocked in the same frame as the click, before the coroutine blocks it again.
		player.GetComponent<PauseMenuEXTENDED>().canPause = false;
		
		Camera.main.GetComponent<SeeMyrtleEXTENDED>().triggered = true;
		StartCoroutine(Delay());
		GetComponent<AudioSource>().PlayOneShot(breakSound);
	}
	
		// Hours go up only on the frame after minutes pass 59. gameTimer keeps just the seconds of
		// the current minute, while gameTime keeps the whole run.
		if (minutes > 59)
		{
			minutes = 0;
			hours += 1;
		}


		if (gameTimer >= 60)
		{
			gameTimer = 0;
			minutes += 1;
		}

		
	
	// clickToExit stops growing at 10. The Controls text stays hidden for the first 2 seconds
	// after results show.
	if (showResults == true && clickToExit < 10) clickToExit += 1 * Time.deltaTime;

if (showResults == true && clickToExit < 2) GameObject.Find("Controls").GetComponent<GUIText>().enabled = false;

// canExit is set by Delay2, so a release reaches the menu only after the final score is shown.
if ((canExit == true) && Input.GetMouseButtonUp(0)) Application.LoadLevel("menu");

	

// As in WinGame: the shown score counts up by 40 a frame to the total and is written each frame
// until Delay2 sets hasShown; at the total the final sound plays, the counting ticks stop and
// Delay2 offers what comes next.
if (showScore == true)
{
	if (finalScore < storeScore) { finalScore += 40; countUp = true; }
	if (finalScore > storeScore) finalScore = storeScore;
}

// Here the results text shows the score alone, without the time.
if (showResults == true && hasShown == false)
{

GameObject.Find("Results").GetComponent<GUIText>().text = "Score: " + finalScore;
}

// This runs after the clamp above, so the frame that reaches the total also plays the final sound,
// and hasPlayed keeps it to once.
if (showScore == true && finalScore == storeScore && hasPlayed == false)
{
	GetComponent<AudioSource>().PlayOneShot(finalSound);
	StartCoroutine(Delay2());
	hasPlayed = true;
	canCount = false;
}
	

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


public IEnumerator Delay () {

// Pause is blocked and cleared again at each stage of the transition, so the pause menu stays
// closed throughout.
player.GetComponent<PauseMenuEXTENDED>().canPause = false;
player.GetComponent<PauseMenuEXTENDED>().paused = false;
		
Camera.main.GetComponent<FadeInOut>().fadeOut();
		

CalculateScore();


yield return new WaitForSeconds(2);
// Silenced only once the break sound, played on this source at the click, has been heard.
gameObject.GetComponent<AudioSource>().volume = 0;

player.GetComponent<PauseMenuEXTENDED>().paused = false;



GetComponent<FlashLevelMessages>().message = "You survived the chase!";
GetComponent<FlashLevelMessages>().startFlash = true;



// FindWithTag returns one object, so only the first Point-tagged object found is removed.
var point = GameObject.FindWithTag ("Point");
Destroy (point);

// The lock-pick count is reset through the type, so it starts at zero in the next scene.
UnlockLock.currentLockPicks = 0; 


yield return new WaitForSeconds(2);

player.GetComponent<PauseMenuEXTENDED>().canPause = false;
player.GetComponent<PauseMenuEXTENDED>().paused = false;



screeching.volume = 0;
earthquakeLoop.volume = 0;

// The remaining steps run in the newly loaded scene because this object survives the load; the
// player there is the new scene's.
Application.LoadLevel(Application.loadedLevel +1);

yield return new WaitForSeconds(1.2f);
player = GameObject.Find("Linda");
InvokeRepeating("PlayCount", 0, 0.1f);
player.GetComponent<PauseMenuEXTENDED>().canPause = false;
player.GetComponent<PauseMenuEXTENDED>().paused = false;


// The monitor message plays on this object's source, which was silenced after the break sound, and
// its volume goes back to 1 in the same frame.
GetComponent<AudioSource>().PlayOneShot(finalMonitorMessage);
GetComponent<AudioSource>().volume = 1;
showScore = true;
showResults = true;

yield return new WaitForSeconds(1.2f);

Camera.main.GetComponent<FadeInOut>().fadeIn();

yield return new WaitForSeconds(3);

// Three seconds after the fade-in, the flashlight held by the new scene's SeeMyrtleEXTENDED is
// switched off.
Camera.main.GetComponent<SeeMyrtleEXTENDED>().flashlight.enabled = false;

}


/// <summary>
/// The total is closePoints plus five times tempScore minus the whole run's seconds. finalScore is
/// a float, so it is rounded before the sum. For example, 250 points at gameTime 200.4 gives
/// timeScore 29799, timeScore2 148995 and storeScore 149245.
/// </summary>
public void CalculateScore()
{
	int roundGameTimer = Mathf.RoundToInt(gameTimer);


	if (gameTimer > tempScore) gameTimer = tempScore;

	if (hours < 10) hUnder10 = true;

	if (minutes < 10) mUnder10 = true;

	if (gameTimer < 10) sUnder10 = true;

		
	
	finalScore = Camera.main.GetComponent<SeeMyrtleEXTENDED>().closePoints;
	
	

	timeScore = (int)((tempScore - gameTime) * 1);	
	
	timeScore2 = (timeScore * 5);
	
	storeScore = Mathf.RoundToInt(finalScore) + timeScore2;

}



public void PlayCount()
{

if (canCount == true)
{	
	GetComponent<AudioSource>().clip = countSound;
	GetComponent<AudioSource>().Play();

}
}


/// <summary>
/// When not standalone, it passes the score to kong's Initiation2 and, after 2 seconds, shows the
/// submit prompt. Standalone shows only the back-to-menu button.
/// </summary>
public IEnumerator Delay2() {

hasShown = true;

if (!isStandalone)
{	

	// The score is handed over before the wait. The float is truncated for Initiation2 but
	// assigned unchanged to GameJoltAPIManager.
	kong.GetComponent<Initiation2>().finalScore = (int)finalScore;
	gameJolt.GetComponent<GameJoltAPIManager>().scoreToSend = finalScore;
}

yield return new WaitForSeconds(2);

if (!isStandalone)
{

 // GameObject.Find locates only active objects, so these prompts must be active with their text
 // disabled; here only their text and submit flags are switched on.
 GameObject.Find("Submit?").GetComponent<GUIText>().enabled = true;
 GameObject.Find("Yes").GetComponent<GUIText>().enabled = true;
 GameObject.Find("No").GetComponent<GUIText>().enabled = true;

  GameObject.Find("Yes").GetComponent<SubmitScore>().canSubmit = true;
  GameObject.Find("No").GetComponent<SubmitScore>().canLeave = true;
  
} 


else

{

GameObject.Find("BACK TO MENU").GetComponent<GUIText>().enabled = true;
GameObject.Find("BACK TO MENU").GetComponent<SubmitScore>().canLeave = true;


}
}
}
