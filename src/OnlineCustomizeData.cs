/// <summary>
/// Online loadout: an int id plus two short-id arrays that start empty rather than null.
/// </summary>
public class OnlineCustomizeData
{
	public int mSwVoidId;
	public short[] mPvpSkillIdArray = new short[0];
	public short[] mAwardSkillIdArray = new short[0];
}
