// Stand-in only: one pending MonoBehaviour.Invoke or InvokeRepeating call.
namespace UnityEngine
{
	internal sealed class StandInInvoke
	{
		internal MonoBehaviour mOwner;
		internal string mMethodName;
		internal float mTime;
		internal float mRepeatRate;
	}
}
