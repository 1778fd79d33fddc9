// Stand-in for Unity's Random: Range(int, int) excludes max, Range(float, float) includes it.
// Seeded from the setting MD_RANDOM_SEED when given (a repeatable run), else from the clock; Engine.Reset reseeds.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = Create();

		static System.Random Create()
		{
			int seed;
			string s = Environment.GetEnvironmentVariable("MD_RANDOM_SEED");
			if (!string.IsNullOrEmpty(s) && int.TryParse(s, out seed))
				return new System.Random(seed);
			return new System.Random();
		}

		internal static void Reseed()
		{
			rng = Create();
		}

		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return rng.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			if (max <= min)
				return min;
			// [min, max], max included
			double t = rng.Next(0, int.MaxValue) / (double)(int.MaxValue - 1);
			if (t > 1.0)
				t = 1.0;
			return (float)(min + (max - min) * t);
		}
	}
}
