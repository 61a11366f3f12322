/*
 * Plays the turn_down_pulse animation on nervousPulse the first time the player enters. The
 * private done flag keeps later entries from replaying it.
 */
using UnityEngine;

[System.Serializable]
public class TurnDownTrigger : MonoBehaviour
{
	public GameObject nervousPulse;
	private bool done;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player") && !done) {
			done = true;
			(nervousPulse.GetComponent(typeof(Animation))as Animation).Play("turn_down_pulse");
		}
	}
	public virtual void Main()
	{
	}
}
