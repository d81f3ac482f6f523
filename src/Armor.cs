using System;

// A piece of armor: a row of the armor sheet; it unlocks by its row of the unlock sheet (item "<body type><armor id>").
public class Armor
{
	public enum EArmorColumn
	{
		ARMOR_ID = 0,
		BODY_TYPE = 1,
		NAME = 2,
	}

	public int UnlockPVPLevel;
	public LevelID UnlockLevel;
	public string Name;
	private int mArmorID;
	private BodyType mArmorType;

	public Armor(GameDataTable config, int row)
	{
		mArmorID = config.GetInt(row, (int)EArmorColumn.ARMOR_ID);
		mArmorType = (BodyType)Enum.Parse(typeof(BodyType), config.GetString(row, (int)EArmorColumn.BODY_TYPE));
		Name = config.GetString(row, (int)EArmorColumn.NAME);
		UnlockLevel = LevelID.GetUnlock(mArmorType.ToString() + mArmorID, out UnlockPVPLevel);
	}

	public BodyType GetArmorType()
	{
		return mArmorType;
	}

	public int GetArmorID()
	{
		return mArmorID;
	}
}
