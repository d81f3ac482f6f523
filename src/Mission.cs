using System;

// One objective of a stage: its row of the mission sheet, then the row with the same ID in its kind's sheet (named after its MissionType).
public class Mission
{
	public enum EMissionColumn
	{
		ID = 0,
		STAGE = 1,
		SUB_STAGE = 2,
		TYPE = 3,
		TIME_LIMIT = 4,
		SUMMARY = 5,
	}

	protected EMissionProcess mProcess;
	protected int mActionCounter;
	public float mMissionRefreshInterval;

	public int ID { get; private set; }

	public MissionType Type { get; private set; }

	public int TimeLimitation { get; set; }

	public string SummaryText { get; private set; }

	public virtual void LoadConfig(int i)
	{
		GameDataTable table = MissionManager.GetInstance().GetMissionTable();
		ID = table.GetInt(i, (int)EMissionColumn.ID);
		Type = (MissionType)Enum.Parse(typeof(MissionType), table.GetString(i, (int)EMissionColumn.TYPE));
		TimeLimitation = table.GetInt(i, (int)EMissionColumn.TIME_LIMIT);
		SummaryText = table.GetString(i, (int)EMissionColumn.SUMMARY);
	}

	public virtual void LevelStart()
	{
	}

	public virtual EMissionProcess CheckIfComplete()
	{
		return mProcess;
	}

	public virtual float GetProgressPercentage()
	{
		return 0f;
	}

	public virtual string GetProgressText()
	{
		return SummaryText;
	}

	public virtual void ReFreshMissionTarget()
	{
	}

	// A step of the mission happened: it is counted, and the target and text are shown anew.
	public void TriggerAction()
	{
		mActionCounter++;
		ReFreshMissionTarget();
	}

	protected GameDataTable GetDataTable()
	{
		return GameDataManager.GetInstance().GetGameDataTable(DataFileName.MISSION, Type.ToString());
	}

	protected GameDataTable GetRobotTable()
	{
		return GameDataManager.GetInstance().GetGameDataTable(DataFileName.MISSION, DataSheetName.ROBOTS);
	}
}
