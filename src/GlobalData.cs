public class GlobalData
{
	private static GlobalData mInstance = new GlobalData();

	public static GlobalData GetInstance()
	{
		return mInstance;
	}
}
