/// <summary>
/// Returns a new, empty AchievementRecord whatever type and target are given.
/// </summary>
public static class RecordFactory
{
	public static IRecordPart CreateAchievementRecord(string type, AchievementState target)
	{
		return new AchievementRecord();
	}
}
