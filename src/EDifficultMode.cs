/// <summary>
/// Three difficulty levels, from EASY through NORMAL to HEROIC.
/// </summary>
public enum EDifficultMode
{
	EASY,
	NORMAL,
	HEROIC
}
