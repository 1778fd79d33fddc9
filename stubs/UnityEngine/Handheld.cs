// Stand-in for Unity's Handheld: the device's vibrations are counted (VibrateCount) instead of felt.
namespace UnityEngine
{
	public static class Handheld
	{
		public static int VibrateCount;

		public static void Vibrate()
		{
			VibrateCount++;
		}
	}
}
