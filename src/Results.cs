/*
 * Once showResults is set, shows the play time and returns to the "menu" scene on a mouse release
 * at least two seconds later.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Results : MonoBehaviour
{
	public bool showResults;

	public float clickToExit;

	public GUIText results;

	public bool canExit;

	public float gameTimer;

	public int minutes;

	public int hours;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (showResults)
		{
			clickToExit += 1 * Time.deltaTime;
		}
		if (!(clickToExit < 2f))
		{
			// canExit is never cleared here, so it stays true after the two seconds.
			canExit = true;
		}
		if (canExit && Input.GetMouseButtonUp(0))
		{
			Application.LoadLevel("menu");
		}
		if (showResults)
		{
			// Example: hours 0, minutes 5 and gameTimer 12.7 show "Your Time: 0 : 5 : 12".
			results.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Your Time: ", hours), " : "), minutes), " : "), Mathf.Floor(gameTimer));
		}
	}

	public virtual void Main()
	{
	}
}
