// A PvP perk or killstreak: a row of its sheet.
public class PvpSkill
{
	/// <summary>
	/// Column indices of a skill row; LoadConfig reads columns 0 to 4, and Perk also reads
	/// PERK_TYPE.
	/// </summary>
	public enum EPvpSkillColumn
	{
		ID = 0,
		UNLOCK_LEVEL = 1,
		NAME = 2,
		DESCRIPTION = 3,
		ICON = 4,
		PERK_TYPE = 5,
	}

	protected int mId;
	protected int mUnlockLevel;
	protected string mName;
	protected string mDescription;
	protected string mIconName;

	/// <summary>
	/// Subclasses call this first and then read their own columns, as Perk does with PERK_TYPE.
	/// </summary>
	public virtual void LoadConfig(GameDataTable config, int row)
	{
		mId = config.GetInt(row, (int)EPvpSkillColumn.ID);
		mUnlockLevel = config.GetInt(row, (int)EPvpSkillColumn.UNLOCK_LEVEL);
		mName = config.GetString(row, (int)EPvpSkillColumn.NAME);
		mDescription = config.GetString(row, (int)EPvpSkillColumn.DESCRIPTION);
		mIconName = config.GetString(row, (int)EPvpSkillColumn.ICON);
	}

	public int GetId()
	{
		return mId;
	}

	public int GetUnlockLevel()
	{
		return mUnlockLevel;
	}

	public string GetName()
	{
		return mName;
	}

	public string GetDescription()
	{
		return mDescription;
	}

	public string GetIconName()
	{
		return mIconName;
	}
}
