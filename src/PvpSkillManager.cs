/*
 * Both lists are built in field initializers when a manager is constructed, so the data table must
 * be loadable by then. Load creates one T per sheet row, in sheet order. Lookups by id return the
 * first match, or null when none matches. GetPerkByType casts each entry to Perk, as Load put it.
 */
using System.Collections.Generic;

// The catalogue of PvP skills: the perk and killstreak sheets.
public class PvpSkillManager
{
	private List<PvpSkill> mPerks = Load<Perk>(DataSheetName.PERKS);
	private List<PvpSkill> mKillStreaks = Load<KillStreak>(DataSheetName.KILLSTREAKS);

	private static List<PvpSkill> Load<T>(string sheet) where T : PvpSkill, new()
	{
		List<PvpSkill> skills = new List<PvpSkill>();
		GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, sheet);
		for (int row = 0; row < config.Count; row++)
		{
			T skill = new T();
			skill.LoadConfig(config, row);
			skills.Add(skill);
		}
		return skills;
	}

	public PvpSkill GetPerkById(short id)
	{
		return mPerks.Find(skill => skill.GetId() == id);
	}

	public PvpSkill GetKillStreakById(short id)
	{
		return mKillStreaks.Find(skill => skill.GetId() == id);
	}

	public List<PvpSkill> GetPerkByType(Perk.EPerkType type)
	{
		return mPerks.FindAll(skill => ((Perk)skill).GetPerkType() == type);
	}

	public List<PvpSkill> GetAllPerk()
	{
		return mPerks;
	}

	public List<PvpSkill> GetAllKillStreak()
	{
		return mKillStreaks;
	}
}
