/*
 * Plays the assigned audio source whenever PlaySound is called; the integer argument is ignored.
 */
using UnityEngine;

[System.Serializable]
public class DevinLaughQuiet : MonoBehaviour
{
	public AudioSource devinLaughSource;
    public virtual void Start()
	{
	}
    public virtual void Update()
	{
	}
    public virtual void PlaySound(int theInt)
	{
		devinLaughSource.Play();
	}
}
