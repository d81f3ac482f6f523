/// <summary>
/// Holds one process-wide instance, created at type initialization, with a Partner field that any
/// caller may set.
/// </summary>
public class GlobalData
{
	private static GlobalData mInstance = new GlobalData();

	public object Partner;

	public static GlobalData GetInstance()
	{
		return mInstance;
	}
}
