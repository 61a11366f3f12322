/*
 * Each frame sets the flashlight's right motor to divideBy divided by the distance to linda,
 * capped at 0.26. For example, divideBy 1 at distance 5 gives 0.2.
 */
using UnityEngine;

[System.Serializable]
public class VibrationTest : MonoBehaviour
{
	public GameObject linda;
	public float dist2;
	public GameObject flashlight;
	public float divideBy;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		dist2 = Vector3.Distance(linda.transform.position, transform.position);
		(flashlight.GetComponent("XInputTestCS") as XInputTestCS).rightMotor = Mathf.Clamp(divideBy / dist2, 0, 0.26f);
	}
	public virtual void Main()
	{
	}
}
