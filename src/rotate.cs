/*
 * Rotates the object by x, y, z degrees every frame, so its speed depends on frame rate.
 */
using UnityEngine;

[System.Serializable]
public class rotate : MonoBehaviour {
	public float x;
	public float y;
	public float z;
		
	public virtual void  Update (){
		transform.Rotate(x, y, z);
	}
}
