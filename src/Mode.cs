/// <summary>
/// Match modes; each member's int value follows its declaration order, from 0.
/// </summary>
public enum Mode
{
	VS_KOTH,
	Domination,
	VS_TDM,
	VS_CTF_TDM,
	VS_FFA,
	GIANT_BETRAYAL
}
