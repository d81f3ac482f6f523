// Stands in for UnityEngine.MonoBehaviour: the base of scripts, with coroutines and Invoke timers.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StandInScheduler.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StandInScheduler.StartCoroutine(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			StandInScheduler.StopCoroutines(this, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			StandInScheduler.StopCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			StandInScheduler.StopCoroutine(routine);
		}

		public void StopAllCoroutines()
		{
			StandInScheduler.StopCoroutines(this, null);
		}

		public void Invoke(string methodName, float time)
		{
			StandInScheduler.Invoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StandInScheduler.Invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			StandInScheduler.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			StandInScheduler.CancelInvoke(this, methodName);
		}

		public bool IsInvoking()
		{
			return StandInScheduler.IsInvoking(this, null);
		}

		public bool IsInvoking(string methodName)
		{
			return StandInScheduler.IsInvoking(this, methodName);
		}
	}
}
