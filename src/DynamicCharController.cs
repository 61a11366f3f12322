using UnityEngine;

/// <summary>
/// Fits the player's CharacterController to the camera's height, so crouching and standing change
/// the capsule the player moves with.
/// </summary>
[System.Serializable]
public class DynamicCharController : MonoBehaviour
{
	public Transform cameraTransform;
	public float headRoom = 0.2f;

	public virtual void Update()
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		if (controller != null && cameraTransform != null)
		{
			controller.height = Mathf.Max(cameraTransform.localPosition.y + headRoom, controller.radius * 2);
		}
	}
}
