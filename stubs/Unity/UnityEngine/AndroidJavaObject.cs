// Stands in for UnityEngine.AndroidJavaObject: the bridge to an Android Java object; there is no device, so calls answer the type's default.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			return default(ReturnType);
		}
	}
}
