public class BossCoopRequest : Request
{
	protected byte command;
	public BytesBuffer Data;

	// The co-op command and the size of the data the caller then writes into Data.
	public BossCoopRequest(int command, int dataSize)
	{
		requestID = RequestID.BOSS_COOP;
		this.command = (byte)command;
		Data = new BytesBuffer(dataSize);
	}

	public override BytesBuffer GetBody()
	{
		BytesBuffer body = new BytesBuffer();
		body.AddByte(command);
		body.AddBytesBuffer(Data);
		return body;
	}
}
