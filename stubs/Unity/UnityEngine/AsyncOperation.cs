// Stands in for UnityEngine.AsyncOperation: a background engine operation; here always finished.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone
		{
			get { return true; }
		}
	}
}
