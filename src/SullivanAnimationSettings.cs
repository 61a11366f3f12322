/*
 * Sets playback speeds for named animation clips, with Main also putting the kill clip on layer 4
 * over lower layers.
 */
using UnityEngine;

[System.Serializable]
public class SullivanAnimationSettings : MonoBehaviour {

	public bool hasWalkAnim;

	void Start () {
		if (hasWalkAnim == true) {
			GetComponent<Animation>()["sullivan_walk_2"].speed = 3.0f;
		}
	}

	void Update () {

	}

	void Main () {
		GetComponent<Animation>()["sullivan_drift"].speed = 1.2f;
		GetComponent<Animation>()["sullivan_charge"].speed = 1.4f;
		GetComponent<Animation>()["sullivan_kill"].layer = 4;
	}
}
