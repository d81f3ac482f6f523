/// <summary>
/// A mission's progress: still running, succeeded or failed.
/// </summary>
public enum EMissionProcess
{
	NORMAL,
	SUCCESS,
	FAIL
}
