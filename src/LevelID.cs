using System;

// A campaign stage: difficulty, stage and sub-stage.
public class LevelID
{
	public enum EUnlockColumn
	{
		ITEM = 0,
		PVP_LEVEL = 1,
		DIFFICULTY = 2,
		STAGE = 3,
		SUB_STAGE = 4,
	}

	public EDifficultMode Difficult;
	public byte StageID;
	public byte SubStageID;

	// The stage whose clear unlocks the item, and the PvP level that unlocks it: the item's row of the unlock sheet.
	public static LevelID GetUnlock(string item, out int pvpLevel)
	{
		GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.UNLOCKS);
		int row = 0;
		while (config.GetString(row, (int)EUnlockColumn.ITEM) != item)
		{
			row++;
		}
		pvpLevel = config.GetInt(row, (int)EUnlockColumn.PVP_LEVEL);
		LevelID level = new LevelID();
		level.Difficult = (EDifficultMode)Enum.Parse(typeof(EDifficultMode), config.GetString(row, (int)EUnlockColumn.DIFFICULTY));
		level.StageID = (byte)config.GetInt(row, (int)EUnlockColumn.STAGE);
		level.SubStageID = (byte)config.GetInt(row, (int)EUnlockColumn.SUB_STAGE);
		return level;
	}
}
