using System;

// A passive PvP perk; each perk slot below Any takes the perks of its own type.
public class Perk : PvpSkill
{
	public enum EPerkType
	{
		Offense,
		Defense,
		Mobility,
		Support,
		Any
	}

	private EPerkType mPerkType;

	public override void LoadConfig(GameDataTable config, int row)
	{
		base.LoadConfig(config, row);
		mPerkType = (EPerkType)Enum.Parse(typeof(EPerkType), config.GetString(row, (int)EPvpSkillColumn.PERK_TYPE));
	}

	public EPerkType GetPerkType()
	{
		return mPerkType;
	}
}
