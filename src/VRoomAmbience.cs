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
	public virtual void Main()
	{
	}
}
