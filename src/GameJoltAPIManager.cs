using UnityEngine;
using ScoreServices;

/// <summary>
/// The score server's session, on the object named "._GameJoltAPIManager", kept across levels.
/// scoreToSend is the score CallScoreScript hands to the server; Deinitialize ends the session.
/// </summary>
public class GameJoltAPIManager : MonoBehaviour
{
	public float scoreToSend;
	public ScoreServer server;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		server = new ScoreServer();
	}

	public void Deinitialize()
	{
		server = null;
		Destroy(gameObject);
	}
}
