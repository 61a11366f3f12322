/*
 * Lets the player pick up a fuse while an object tagged "Sight" is inside this trigger, but only
 * while the FinalScene component's canPickupFuses flag is true. The trigger callbacks set the
 * enter flag, and Update reacts to a left click or the A button by starting the collection on
 * FinalScene and hiding this fuse.
 */
using UnityEngine;

[System.Serializable]
public class CollectFuse : MonoBehaviour
{
	public GameObject finalSceneObject;
	/// <summary>
	/// Set on the first pickup; Update checks it, so the collection coroutine starts at most once
	/// even if the fuse is shown again.
	/// </summary>
	private bool enter = false;
	private bool done = false;
    public virtual void Start()
	{
	}
    public virtual void Update()
	{
		if(enter && Input.GetMouseButtonDown(0) && done == false && (((FinalScene)finalSceneObject.GetComponent(typeof(FinalScene))) as FinalScene).canPickupFuses || enter && Input.GetButtonDown("360_AButton") && done == false && (((FinalScene)finalSceneObject.GetComponent(typeof(FinalScene))) as FinalScene).canPickupFuses)
		{
			done = true;
			// Started on FinalScene, so the count goes on once this fuse is hidden.
			(((FinalScene)finalSceneObject.GetComponent(typeof(FinalScene))) as FinalScene).StartCoroutine((((FinalScene)finalSceneObject.GetComponent(typeof(FinalScene))) as FinalScene).CollectFuse());
			this.gameObject.SetActive(false);
		}
	}
    public virtual void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Sight"))
		{
			enter = true;
		}
	}
    public virtual void OnTriggerExit(Collider other)
	{
		if(other.CompareTag("Sight"))
		{
			enter = false;
		}
	}
}
