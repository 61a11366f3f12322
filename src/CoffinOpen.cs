/*
 * Each time the player enters this trigger, it snaps coffinLid to target and activates coffinKey;
 * nothing stops this from repeating on later entries.
 */
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 109
#pragma warning disable 169
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

[System.Serializable]
public class CoffinOpen : MonoBehaviour
{
	public Transform coffinLid;
	public Quaternion target = Quaternion.Euler(366f, 90f, -90f);
	public GameObject coffinKey;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player")) {
			// Sets the rotation directly, without interpolation, so the lid opens in one frame.
			this.coffinLid.transform.rotation = this.target;
			this.coffinKey.SetActive(true);
		}
	}
	
	public virtual void Main ()
	{
	}
}
