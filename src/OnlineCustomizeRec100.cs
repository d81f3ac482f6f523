// Reads a customize record of version 100: i32 void id, then u8 n and n×i16 perk ids, then u8 n and
// n×i16 killstreak ids.
public class OnlineCustomizeRec100
{
	private OnlineCustomizeData mTarget;

	public OnlineCustomizeRec100(OnlineCustomizeData target)
	{
		mTarget = target;
	}

	public void ReadData(BytesBuffer bb)
	{
		mTarget.mSwVoidId = bb.ReadInt();
		mTarget.mPvpSkillIdArray = ReadShorts(bb);
		mTarget.mAwardSkillIdArray = ReadShorts(bb);
	}

	private short[] ReadShorts(BytesBuffer bb)
	{
		short[] values = new short[bb.ReadByte()];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = bb.ReadShort();
		}
		return values;
	}
}
