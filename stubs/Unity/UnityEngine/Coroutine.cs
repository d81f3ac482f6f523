// Stands in for UnityEngine.Coroutine: a running coroutine, which another coroutine can wait on.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal string mMethodName;
		internal object mWaitOn;
		internal float mResumeAt;
		internal int mSteppedFrame;
		internal bool mDone;

		internal Coroutine()
		{
		}
	}
}
