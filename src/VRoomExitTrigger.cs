/*
 * Fires when a collider tagged Sullivan Rear enters. It starts Sullivan's timer, marks the player
 * as chased, slams the room's door and disables its opening. It also resets and disables the hasp
 * prompt, deactivates the ambience object and disables the Cloth component on every listed cloth.
 */
using UnityEngine;

[System.Serializable]
public class VRoomExitTrigger : MonoBehaviour
{
	public GameObject sullivan;
	public GameObject vRoomDoor;
	public GameObject vRoomDoorHaspsTrigger;
	public GameObject player;
	public GameObject vRoomAmbienceObject;
	public GameObject[] vRoomCloths;
	private bool triggered;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Sullivan Rear") && !triggered) {
			// triggered is never cleared, so any later entry does nothing.
			triggered = true;
			(vRoomDoor.GetComponent(typeof(AudioSource)) as AudioSource).volume = 0.4f;
			(sullivan.GetComponent(typeof(SullivanTimer))as SullivanTimer).runTimer = true;
			(player.GetComponent(typeof(ScoreCalculator))as ScoreCalculator).beingChased = true;
			(vRoomDoor.GetComponent(typeof(Animation))as Animation).Play("door_slam");
			(vRoomDoor.GetComponent(typeof(OpenableDoorEXTENDED)) as OpenableDoorEXTENDED).enabled = false;
			(vRoomDoorHaspsTrigger.GetComponent("HaspsPrompt") as HaspsPrompt).isVRoom = false;
			(vRoomDoorHaspsTrigger.GetComponent("HaspsPrompt") as HaspsPrompt).hasKey1 = false;
			(vRoomDoorHaspsTrigger.GetComponent("HaspsPrompt") as HaspsPrompt).alreadyDoneOnce = false;
			(vRoomDoorHaspsTrigger.GetComponent("HaspsPrompt") as HaspsPrompt).iDontWantToGoBack = true;
			(vRoomDoorHaspsTrigger.GetComponent("HaspsPrompt") as HaspsPrompt).enabled = false;
			vRoomAmbienceObject.SetActive(false);
			// An empty vRoomCloths array skips this loop. Each entry is expected to carry a Cloth
			// component.
			for (int i = 0; i < vRoomCloths.Length; i++) {
				(vRoomCloths[i].GetComponent(typeof(Cloth)) as Cloth).enabled = false;
			}
		}
	}
	public virtual void Main()
	{
	}
}
