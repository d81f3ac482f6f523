// Sends a push or pull field: the owner's id, then x, z, radius, speed and time in tenths as shorts, then whether it pulls.
public class BlackholeRequest : Request
{
	protected BlackHole mBlackHole;

	public BlackholeRequest(BlackHole blackHole)
	{
		requestID = RequestID.BLACKHOLE;
		mBlackHole = blackHole;
	}

	public override BytesBuffer GetBody()
	{
		BytesBuffer body = new BytesBuffer(4 + 5 * 2 + 1);
		body.AddInt(mBlackHole.owner.GetChannelID());
		foreach (float value in new float[] { mBlackHole.x, mBlackHole.z, mBlackHole.radius, mBlackHole.speed, mBlackHole.BlackHoleDuringTime })
		{
			body.AddShort((short)(value * 10f));
		}
		body.AddBool(mBlackHole.isAttract);
		return body;
	}
}
