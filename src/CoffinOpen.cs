using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 109
#pragma warning disable 169
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

[System.Serializable]
public class CoffinOpen : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Snaps the lid open the moment the player enters, with no animation.
	/// </summary>
	public UnityEngine.Transform coffinLid;
	/// <summary>
	/// Same Euler target as in CoffinLockEXTENDED. An X of 366 equals 6 degrees.
	/// </summary>
	public UnityEngine.Quaternion target = UnityEngine.Quaternion.Euler((float)(366), (float)(90), (float)(-90));
	public UnityEngine.GameObject coffinKey;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (((UnityEngine.Component)other).CompareTag("Player")) {
			((UnityEngine.Component)this.coffinLid).transform.rotation = this.target;
			this.coffinKey.SetActive((bool)(true));
		}
	}
	
	public virtual void Main ()
	{
	}
}
