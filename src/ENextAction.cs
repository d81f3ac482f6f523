/// <summary>
/// What follows next: None, or CoopDead.
/// </summary>
public enum ENextAction
{
	None,
	CoopDead
}
