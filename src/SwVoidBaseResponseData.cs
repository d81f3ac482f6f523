/// <summary>
/// Base of a void-server reply, which fills itself from a byte buffer.
/// </summary>
public abstract class SwVoidBaseResponseData
{
	public abstract void ReadData(BytesBuffer bb);
}
