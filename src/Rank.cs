// A PvP rank: a row of the rank sheet; rank ids are the PvP levels, from 1.
public class Rank
{
	public int rankID;
	public string rankName;

	public static string GetRankIconName(int pvpLevel)
	{
		return "rank_" + pvpLevel;
	}

	public static string GetRankLevelString(int pvpLevel)
	{
		return "Lv." + pvpLevel;
	}
}
