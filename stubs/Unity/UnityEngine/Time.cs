// Stands in for UnityEngine.Time: the game clock, advanced by UnityStandIn.Frame.
namespace UnityEngine
{
	public static class Time
	{
		internal static float mTime;
		internal static float mDeltaTime;
		internal static float mUnscaledDeltaTime;
		internal static float mRealtimeSinceStartup;
		internal static int mFrameCount;
		private static float mTimeScale = 1f;

		public static float time
		{
			get { return mTime; }
		}

		public static float deltaTime
		{
			get { return mDeltaTime; }
		}

		public static float unscaledDeltaTime
		{
			get { return mUnscaledDeltaTime; }
		}

		public static float realtimeSinceStartup
		{
			get { return mRealtimeSinceStartup; }
		}

		public static int frameCount
		{
			get { return mFrameCount; }
		}

		public static float timeScale
		{
			get { return mTimeScale; }
			set { mTimeScale = value; }
		}

		internal static void Advance(float dt)
		{
			mFrameCount++;
			mUnscaledDeltaTime = dt;
			// Advances by the given step, not by wall-clock time as in Unity.
			mRealtimeSinceStartup += dt;
			mDeltaTime = dt * mTimeScale;
			mTime += mDeltaTime;
		}

		internal static void Clear()
		{
			mTime = 0f;
			mDeltaTime = 0f;
			mUnscaledDeltaTime = 0f;
			mRealtimeSinceStartup = 0f;
			mFrameCount = 0;
			mTimeScale = 1f;
		}
	}
}
