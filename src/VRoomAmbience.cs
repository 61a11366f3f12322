using UnityEngine;
using System.Collections;

[System.Serializable]
public class VRoomAmbience : MonoBehaviour
{
	public bool inRoom;
	public AudioSource insideAmbience;
	public AudioSource outsideAmbience;
	public bool enteredIn;
	public bool enteredOut;
	public bool inDoorway;
	public float outerAmbVol;
	public float innerAmbVol;
	public float audioFadeSpeed;
	public float climaxStaticFadeSpeed;
	public bool climaxScene;
	public bool turnDownVRoomAmbience;
	public GameObject player;
	public float vol1;
	public float vol2;
	public GameObject staticSequenceObj;
	public GUITexture staticSequenceHUD;
	public Light flashlight;
	private float staticValue;
	private bool wentInside;
	/// <summary>
	/// Start runs as a coroutine: the lightmap switch waits three seconds after load.
	/// </summary>
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(3f);
		(GetComponent("UseLightmap") as UseLightmap).Change(0);
	}
	/// <summary>
	/// The zone entered last, inner or outer, tells whether the player is in the room; in the
	/// doorway, inside both, it stays as it was. The room's ambience fades toward innerAmbVol inside
	/// and the hall's toward outerAmbVol outside, each to 0 on the other side, at audioFadeSpeed;
	/// turned down, the room's goes to vol1. In the climax the static rises at climaxStaticFadeSpeed.
	/// </summary>
	public virtual void Update()
	{
		if (enteredIn && !enteredOut) inRoom = true;
		if (enteredOut && !enteredIn) inRoom = false;
		inDoorway = enteredIn && enteredOut;
		float insideTarget = turnDownVRoomAmbience ? vol1 : inRoom ? innerAmbVol : 0;
		insideAmbience.volume = Mathf.MoveTowards(insideAmbience.volume, insideTarget, audioFadeSpeed * Time.deltaTime);
		outsideAmbience.volume = Mathf.MoveTowards(outsideAmbience.volume, inRoom ? 0 : outerAmbVol, audioFadeSpeed * Time.deltaTime);
		if (climaxScene)
		{
			staticSequenceObj.SetActive(true);
			staticValue = Mathf.MoveTowards(staticValue, 1, climaxStaticFadeSpeed * Time.deltaTime);
			staticSequenceHUD.color = new Color(staticSequenceHUD.color.r, staticSequenceHUD.color.g, staticSequenceHUD.color.b, staticValue);
		}
	}
	public virtual void Main()
	{
	}
}
