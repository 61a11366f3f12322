/*
 * When the player first enters this trigger, destroys every object in objectsToDestroy and then
 * this object itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyOnEnter : MonoBehaviour
{
	public GameObject[] objectsToDestroy;
	/// <summary>
	/// Blocks repeated entries during the frame before this object is gone.
	/// </summary>
	private bool entered = false;
    public virtual void Start()
	{
	}
    public virtual void Update()
	{
	}
    public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player") && entered == false)
		{
			entered = true;
			// Removes the objects, then this trigger object a frame later.
			DestroyObjects();
			yield return null;
			Destroy(this.gameObject);
		}
	}
    public virtual void DestroyObjects()
	{
		foreach(GameObject uaa in objectsToDestroy)
		{
			Destroy(uaa);
		}
	}
}
