// The achievement part of a friend record; AchievementState holds nothing yet, so it reads nothing.
public class AchievementRecord : IRecordPart
{
	public void LoadData(BytesBuffer bb)
	{
	}
}
