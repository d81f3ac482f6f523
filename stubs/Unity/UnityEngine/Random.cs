// Stands in for UnityEngine.Random: Unity's random numbers (integer Range excludes max).
namespace UnityEngine
{
	/// <summary>
	/// Random numbers from System.Random; value and float Range never reach their maximum, unlike
	/// Unity's, which include it.
	/// </summary>
	public static class Random
	{
		private static System.Random mRandom = new System.Random();
		public static float value
		{
			get { return (float)mRandom.NextDouble(); }
		}

		public static int Range(int min, int max)
		{
			if (min < max)
			{
				return mRandom.Next(min, max);
			}
			if (min > max)
			{
				return mRandom.Next(max + 1, min + 1);
			}
			return min;
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)mRandom.NextDouble();
		}
	}
}
