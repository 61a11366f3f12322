/*
 * Tracks play time and ends the game when the player, standing in this trigger while canWin is
 * set, clicks or presses the A button unpaused. Delay then fades out, computes the score and loads
 * the results scene. There Update counts finalScore toward storeScore, and Delay2 offers score
 * submission or a way back to the menu. The object persists across scene loads and destroys itself
 * and kong once the menu scene is loaded.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WinGame : MonoBehaviour
{
	public bool enter;
	public GameObject chaseMusic;
	public GameObject myrtle;
	public AudioClip breakSound;
	public bool canWin;
	public bool hasShown;
	public int storeScore;
	public AudioClip countSound;
	public bool hasPlayed;
	public AudioClip finalSound;
	public bool triggered;
	public bool hUnder10;
	public bool mUnder10;
	public bool sUnder10;
	public bool lastResort;
	public bool showResults;
	public float clickToExit;
	public bool canExit;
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
	public bool showScore;
	public bool countUp;
	public bool canCount = true;
	public bool counting;
	public float gameTime;
	public bool oneRam;
	public bool isStandalone;
	public GameObject player;
	public GameObject potion;
	public virtual void Start()
	{
		// Kept alive across scene loads so the timers and the computed score reach the results
		// scene.
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(this);
	}
	public virtual void Update()
	{
		// gameTimer holds seconds within the current minute and is reset below. gameTime keeps the
		// total seconds for the time bonus.
		if (gameInProgress) {
			gameTimer += 1 * Time.deltaTime;
		}
		if (gameInProgress) {
			gameTime += 1 * Time.deltaTime;
		}
		if (enter && Input.GetMouseButtonDown(0) && canWin && !(player.GetComponent(typeof(PauseMenu))as PauseMenu).paused || enter && Input.GetButtonDown("360_AButton") && canWin && !(player.GetComponent(typeof(PauseMenu))as PauseMenu).paused) {
			// canWin is cleared first so the win sequence starts only once, even if the button is
			// pressed again.
			canWin = false;
			(player.GetComponent(typeof(PauseMenu))as PauseMenu).canPause = false;
			(Camera.main.GetComponent(typeof(SeeMyrtle))as SeeMyrtle).triggered = true;
			StartCoroutine(Delay());
			(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(breakSound);
		}
		// Rolls seconds into minutes and minutes into hours. Seconds wrap at 60, and a frame's
		// overshoot is dropped.
		if (minutes > 59) {
			minutes = 0;
			hours++;
		}
		// This check runs after the hour rollover, so minutes can read 60 for one frame before
		// becoming 0 and raising hours.
		if (!(gameTimer < 60)) {
			gameTimer = 0;
			minutes++;
		}
		// Counts seconds on the results screen, stopping once it reaches 10.
		if (showResults && !(clickToExit >= 10)) {
			clickToExit += 1 * Time.deltaTime;
		}
		if (canExit && Input.GetMouseButtonUp(0)) {
			Application.LoadLevel("menu");
		}
		if (showScore) {
			// Adds 40 per frame until finalScore reaches storeScore, and the next check clamps any
			// overshoot. For example, from 0 with storeScore 100 it goes 40, 80, 120, clamped to
			// 100. A finalScore already above storeScore is clamped straight down.
			if (!(finalScore >= storeScore)) {
				finalScore += 40;
				countUp = true;
			}
			if (!(finalScore <= storeScore)) {
				finalScore = storeScore;
			}
			// Once the two are equal, the final sound and Delay2 run a single time, guarded by
			// hasPlayed. Clearing canCount silences PlayCount.
			if (finalScore == storeScore && !hasPlayed) {
				(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(finalSound);
				StartCoroutine(Delay2());
				hasPlayed = true;
				canCount = false;
			}
		}
		// Rewritten every frame until Delay2 sets hasShown, so the text follows the counting
		// score. Seconds show as the floored gameTimer.
		if (showResults && !hasShown) {
			(GameObject.Find("Results").GetComponent(typeof(GUIText)) as GUIText).text = "Time: " + string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, Mathf.Floor(gameTimer)) + "\n \n Time Bonus: " + timeScore + "\n \nScore: " + finalScore;
		}
		if (Application.loadedLevelName == "results" && !showResults) {
			showResults = true;
		}
		if (Application.loadedLevelName == "menu") {
			Destroy(kong);
			Destroy(gameObject);
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player") && canWin) {
			enter = true;
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player") && canWin) {
			enter = false;
		}
	}
	
	public virtual IEnumerator Delay()
	{
		(Camera.main.GetComponent(typeof(AudioSource))as AudioSource).mute = true;
		(Camera.main.GetComponent(typeof(FadeInOut))as FadeInOut).fadeOut();
		(myrtle.GetComponent(typeof(AudioSource))as AudioSource).mute = true;
		myrtle.SetActive(false);
		CalculateScore();
		(chaseMusic.GetComponent(typeof(AudioSource))as AudioSource).mute = true;
		gameInProgress = false;
		if (lastResort) {
			lastResort = false;
		}
		yield return new WaitForSeconds(2f);
		(GetComponent(typeof(AudioSource))as AudioSource).volume = 1f;
		Application.LoadLevel("results");
		yield return new WaitForSeconds(2.3f);
		// Runs after the results scene has loaded. PlayCount then ticks every 0.1 s until canCount
		// is cleared.
		InvokeRepeating("PlayCount", 0f, 0.1f);
		showScore = true;
		Screen.lockCursor = false;
		Cursor.visible = true;
	}
	public virtual void CalculateScore()
	{
		// gameTimer is capped at tempScore (default 30000) before the under-10 flags are set.
		if (!(gameTimer <= tempScore)) {
			gameTimer = tempScore;
		}
		if (hours < 10) {
			hUnder10 = true;
		}
		if (minutes < 10) {
			mUnder10 = true;
		}
		if (!(gameTimer >= 10)) {
			sUnder10 = true;
		}
		finalScore = (Camera.main.GetComponent(typeof(SeeMyrtle))as SeeMyrtle).closePoints;
		// The time bonus is tempScore minus total seconds played, times 5, added to the rounded
		// closePoints. For example, 600 s played gives (30000 - 600) * 5 = 147000. Past 30000 s
		// the bonus turns negative.
		timeScore = (int)(tempScore - gameTime);
		timeScore2 = timeScore * 5;
		storeScore = Mathf.RoundToInt(finalScore) + timeScore2;
	}
	public virtual void PlayCount()
	{
		if (canCount) {
			(GetComponent(typeof(AudioSource)) as AudioSource).clip = countSound;
			(GetComponent(typeof(AudioSource)) as AudioSource).Play();
		}
	}
	public virtual IEnumerator Delay2()
	{
		yield return new WaitForSeconds(0.1f);
		hasShown = true;
		// Outside standalone builds the score goes to the GameJolt manager and the submit prompt
		// is shown. In standalone builds only the back-to-menu option appears, and canExit lets a
		// mouse release load the menu.
		if (!isStandalone) {
			(gameJolt.GetComponent("GameJoltAPIManager") as GameJoltAPIManager).scoreToSend = finalScore;
		}
		if (!isStandalone) {
			(GameObject.Find("Submit?").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
			(GameObject.Find("Yes").GetComponent(typeof(GUIText))as GUIText).enabled = true;
			(GameObject.Find("No").GetComponent(typeof(GUIText))as GUIText).enabled = true;
			(GameObject.Find("Yes").GetComponent(typeof(SubmitScore))as SubmitScore).canSubmit = true;
			(GameObject.Find("No").GetComponent(typeof(SubmitScore))as SubmitScore).canLeave = true;
		}
		else {
			(GameObject.Find("BACK TO MENU").GetComponent(typeof(GUIText))as GUIText).enabled = true;
			(GameObject.Find("BACK TO MENU").GetComponent(typeof(SubmitScore))as SubmitScore).canLeave = true;
			canExit = true;
		}
		Destroy(potion);
	}
	public virtual void Main()
	{
	}
}
