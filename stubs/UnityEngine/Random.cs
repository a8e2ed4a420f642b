// Stand-in for the Unity engine: Random, seeded so that a run repeats.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random(1);

		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}

		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (float)(generator.Next(0, 1000001) / 1000000.0) * (max - min);
		}
	}
}
