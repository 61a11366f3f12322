using UnityEngine;
using XInputDotNetPure;

/// <summary>
/// The pad's rumble. The scripts set the two motors; while vibrationOn they are handed to the pad
/// each frame, and with vibration off the pad is kept still.
/// </summary>
public class XInputTestCS : MonoBehaviour
{
	public float leftMotor;
	public float rightMotor;
	public bool vibrationOn;

	void Update()
	{
		if (vibrationOn)
		{
			GamePad.SetVibration(PlayerIndex.One, leftMotor, rightMotor);
		}
		else
		{
			GamePad.SetVibration(PlayerIndex.One, 0, 0);
		}
	}

	void OnDisable()
	{
		GamePad.SetVibration(PlayerIndex.One, 0, 0);
	}
}
