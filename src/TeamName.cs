/// <summary>
/// A player's team: Blue, Red, or None for no team.
/// </summary>
public enum TeamName
{
	Blue,
	Red,
	None
}
