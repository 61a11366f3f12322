// Stand-in for the XInputDotNetPure pad library: the pad keeps the last motor values it was sent,
// so a run can read what the game asked it to do.
namespace XInputDotNetPure
{
	public enum PlayerIndex { One }

	public static class GamePad
	{
		public static float LeftMotor { get; private set; }
		public static float RightMotor { get; private set; }
		public static void SetVibration(PlayerIndex player, float leftMotor, float rightMotor)
		{
			LeftMotor = leftMotor; RightMotor = rightMotor;
		}
		public static void Reset() { LeftMotor = RightMotor = 0; }
	}
}
