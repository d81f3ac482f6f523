// The damage a void shield takes: the shield owner's id, then the damage.
public class SwVoidShieldStateRequest : Request
{
	protected int mDamage;
	protected int mChannelID;

	public SwVoidShieldStateRequest(int damage, int channelID)
	{
		requestID = RequestID.SW_VOID_SHIELD_STATE;
		mDamage = damage;
		mChannelID = channelID;
	}

	public SwVoidShieldStateRequest(DamageProperty dp, int channelID) : this(dp.damage, channelID)
	{
	}

	public override BytesBuffer GetBody()
	{
		BytesBuffer body = new BytesBuffer(8);
		body.AddInt(mChannelID);
		body.AddInt(mDamage);
		return body;
	}
}
