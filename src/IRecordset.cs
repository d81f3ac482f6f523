/// <summary>
/// Lets a type clear its user state through ResetUserState.
/// </summary>
public interface IRecordset
{
	void ResetUserState();
}
