public class MissionManager
{
	private static MissionManager mInstance;

	public static MissionManager GetInstance()
	{
		if (mInstance == null)
		{
			mInstance = new MissionManager();
		}
		return mInstance;
	}

	public void Init()
	{
	}
}
