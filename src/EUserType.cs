/// <summary>
/// Account kinds with fixed values: USER is 0 and GUEST is 1.
/// </summary>
public enum EUserType
{
	USER = 0,
	GUEST = 1
}
