/// <summary>
/// In-app purchase names; ROOKIE is 0, which is the default.
/// </summary>
public enum IAPName
{
	ROOKIE,
	SERGEANT
}
