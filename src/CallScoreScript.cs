using UnityEngine;
using ScoreServices;

/// <summary>
/// On the Submit button beside SubmitScore: verifies the user by name and token, then adds the
/// score held by GameJoltAPIManager. callingSent or callingError tells SubmitScore how it went.
/// </summary>
public class CallScoreScript : MonoBehaviour
{
	public string usernameString;
	public string tokenString;
	public bool callingSent;
	public bool callingError;
	public int tableId;

	public void Submit()
	{
		GameJoltAPIManager manager = GameObject.Find("._GameJoltAPIManager").GetComponent<GameJoltAPIManager>();
		ScoreServer server = manager.server;
		if (server.VerifyUser(usernameString, tokenString))
		{
			int score = Mathf.RoundToInt(manager.scoreToSend);
			callingSent = server.AddScore(usernameString, tokenString, score + " points", score, tableId);
			callingError = !callingSent;
		}
		else
		{
			callingError = true;
		}
	}
}
