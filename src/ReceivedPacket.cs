/// <summary>
/// One received frame: its id, and its body wrapped for reading fields in order.
/// </summary>
public class ReceivedPacket
{
	public int id;
	public BytesBuffer body;

	public ReceivedPacket(int id, byte[] body)
	{
		this.id = id;
		this.body = new BytesBuffer(body);
	}
}
