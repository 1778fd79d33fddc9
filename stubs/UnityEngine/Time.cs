// Stand-in for Unity's Time: the engine's frame sets deltaTime (scaled) and advances time; timeScale 0 pauses
// scaled time (and so FixedUpdate, triggers, WaitForSeconds, animators).
using System;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		internal static double timeExact;
		internal static int frameCount;

		// The scaled duration of the current frame (the fixed step inside FixedUpdate).
		public static float deltaTime { get; internal set; }

		// Scaled time since the start.
		public static float time
		{
			get { return (float)timeExact; }
		}

		public static float timeScale
		{
			get { return scale; }
			set
			{
				if (value < 0f || float.IsNaN(value))
				{
					Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100.");
					return;
				}
				scale = Math.Min(value, 100f);
			}
		}

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			deltaTime = dt * scale;
			timeExact += deltaTime;
		}

		internal static void Reset()
		{
			scale = 1f;
			timeExact = 0;
			frameCount = 0;
			deltaTime = 0f;
		}
	}
}
