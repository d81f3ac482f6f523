// Stand-in only: steps coroutines and Invoke timers each frame, as the engine does after Update.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class StandInScheduler
	{
		private static List<Coroutine> mCoroutines = new List<Coroutine>();
		private static List<StandInInvoke> mInvokes = new List<StandInInvoke>();

		internal static void Clear()
		{
			mCoroutines.Clear();
			mInvokes.Clear();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.mGameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine();
			coroutine.mOwner = owner;
			coroutine.mRoutine = routine;
			coroutine.mMethodName = methodName;
			mCoroutines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName)
		{
			MethodInfo method = StandInMessages.FindMethod(owner.GetType(), methodName, false);
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = StandInMessages.Invoke(method, owner, null) as IEnumerator;
			if (routine == null)
			{
				return null;
			}
			return StartCoroutine(owner, routine, methodName);
		}

		private static void Advance(Coroutine coroutine)
		{
			coroutine.mSteppedFrame = Time.frameCount;
			coroutine.mWaitOn = null;
			bool more;
			try
			{
				more = coroutine.mRoutine.MoveNext();
			}
			catch (System.Exception e)
			{
				UnityStandIn.ReportException(e);
				more = false;
			}
			if (!more || coroutine.mDone)
			{
				Finish(coroutine);
				return;
			}
			object current = coroutine.mRoutine.Current;
			WaitForSeconds seconds = current as WaitForSeconds;
			if (seconds != null)
			{
				coroutine.mResumeAt = Time.time + seconds.mSeconds;
			}
			IEnumerator nested = current as IEnumerator;
			if (nested != null)
			{
				current = StartCoroutine(coroutine.mOwner, nested, null);
			}
			coroutine.mWaitOn = current;
		}

		private static void Finish(Coroutine coroutine)
		{
			coroutine.mDone = true;
			mCoroutines.Remove(coroutine);
		}

		private static bool IsReady(Coroutine coroutine)
		{
			object wait = coroutine.mWaitOn;
			if (wait is WaitForSeconds)
			{
				return Time.time >= coroutine.mResumeAt;
			}
			if (wait is Coroutine)
			{
				return ((Coroutine)wait).mDone;
			}
			if (wait is WWW)
			{
				return ((WWW)wait).isDone;
			}
			if (wait is AsyncOperation)
			{
				return ((AsyncOperation)wait).isDone;
			}
			// WaitForFixedUpdate and any other yield not listed resume on the next step; Unity
			// resumes WaitForFixedUpdate after the next physics step.
			return !(wait is WaitForEndOfFrame);
		}

		internal static void Step()
		{
			foreach (Coroutine coroutine in mCoroutines.ToArray())
			{
				if (!coroutine.mDone && coroutine.mSteppedFrame != Time.frameCount && IsReady(coroutine))
				{
					Advance(coroutine);
				}
			}
			foreach (StandInInvoke invoke in mInvokes.ToArray())
			{
				if (!mInvokes.Contains(invoke) || Time.time < invoke.mTime)
				{
					continue;
				}
				if (invoke.mRepeatRate > 0f)
				{
					invoke.mTime += invoke.mRepeatRate;
				}
				else
				{
					mInvokes.Remove(invoke);
				}
				MethodInfo method = StandInMessages.FindMethod(invoke.mOwner.GetType(), invoke.mMethodName, false);
				if (method == null)
				{
					Debug.LogError("Trying to Invoke method: " + invoke.mOwner.GetType().Name + "." + invoke.mMethodName + " couldn't be called.");
				}
				else
				{
					StandInMessages.Invoke(method, invoke.mOwner, null);
				}
			}
		}

		internal static void EndOfFrame()
		{
			foreach (Coroutine coroutine in mCoroutines.ToArray())
			{
				if (!coroutine.mDone && coroutine.mWaitOn is WaitForEndOfFrame)
				{
					Advance(coroutine);
				}
			}
		}

		internal static void StopCoroutine(Coroutine coroutine)
		{
			if (coroutine != null)
			{
				Finish(coroutine);
			}
		}

		internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine coroutine in mCoroutines.ToArray())
			{
				if ((object)coroutine.mOwner == owner && coroutine.mRoutine == routine)
				{
					Finish(coroutine);
				}
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine coroutine in mCoroutines.ToArray())
			{
				if ((object)coroutine.mOwner == owner && (methodName == null || coroutine.mMethodName == methodName))
				{
					Finish(coroutine);
				}
			}
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			StandInInvoke invoke = new StandInInvoke();
			invoke.mOwner = owner;
			invoke.mMethodName = methodName;
			invoke.mTime = Time.time + time;
			invoke.mRepeatRate = repeatRate;
			mInvokes.Add(invoke);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			mInvokes.RemoveAll(invoke => (object)invoke.mOwner == owner && (methodName == null || invoke.mMethodName == methodName));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			return mInvokes.Exists(invoke => (object)invoke.mOwner == owner && (methodName == null || invoke.mMethodName == methodName));
		}

		internal static void Forget(MonoBehaviour owner)
		{
			StopCoroutines(owner, null);
			CancelInvoke(owner, null);
		}
	}
}
