/*
 * Plays the swoosh or slam clip once through this object's AudioSource at full volume; the int
 * parameters are ignored.
 */
using UnityEngine;

[System.Serializable]
public class DoorSlamSounds : MonoBehaviour
{
	public AudioClip swoosh;
	public AudioClip slam;
    public virtual void Start()
	{
	}
    public virtual void Update()
	{
	}
    public virtual void SwooshSound(int bla)
	{
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(swoosh, 1.0f);
	}
    public virtual void SlamSound(int bla)
	{
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(slam, 1.0f);
	}
}
