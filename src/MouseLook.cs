using UnityEngine;
using System.Collections;

/// <summary>
/// Turns its object by the mouse. The player turns on X (yaw), the camera on Y (pitch), clamped
/// between minimumY and maximumY. invertY flips the vertical; nothing turns while canControl is
/// off.
/// </summary>
[System.Serializable]
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 10F;
	public float sensitivityY = 10F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	public float rotationY = 0F;
	public bool invertY;
	public bool canControl = true;

	public virtual void Update()
	{
		if (!canControl)
		{
			return;
		}
		float vertical = Input.GetAxis("Mouse Y") * sensitivityY * (invertY ? -1 : 1);
		if (axes == RotationAxes.MouseXAndY)
		{
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			rotationY = Mathf.Clamp(rotationY + vertical, minimumY, maximumY);
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY = Mathf.Clamp(rotationY + vertical, minimumY, maximumY);
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
}
