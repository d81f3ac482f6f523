// Stands in for UnityEngine.QualitySettings: the current quality level of the game's two (low 0, high 1).
namespace UnityEngine
{
	public static class QualitySettings
	{
		private const int LEVEL_COUNT = 2;

		private static int mLevel = LEVEL_COUNT - 1;

		public static int GetQualityLevel()
		{
			return mLevel;
		}

		public static void SetQualityLevel(int index)
		{
			mLevel = Mathf.Clamp(index, 0, LEVEL_COUNT - 1);
		}
	}
}
