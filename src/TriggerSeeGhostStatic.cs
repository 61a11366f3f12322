/*
 * Plays the main camera's see_ghost_in animation when the player enters this trigger and
 * see_ghost_out when they leave. It keeps no state, so it fires on every crossing.
 */
using UnityEngine;

[System.Serializable]
public class TriggerSeeGhostStatic : MonoBehaviour
{
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player")) {
			(Camera.main.GetComponent(typeof(Animation))as Animation).Play("see_ghost_in");
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player")) {
			(Camera.main.GetComponent(typeof(Animation))as Animation).Play("see_ghost_out");
		}
	}
	public virtual void Main()
	{
	}
}
