// A friend's void record; nothing reads its content, so it carries no fields on the wire.
public class SwVoidResponseData : SwVoidBaseResponseData
{
	public override void ReadData(BytesBuffer bb)
	{
	}
}
