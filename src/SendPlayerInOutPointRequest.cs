/// <summary>
/// Request with ID 143 whose two-byte body holds the isIn flag followed by the point ID.
/// </summary>
public class SendPlayerInOutPointRequest : Request
{
	protected bool isIn;
	protected byte pointId;

    public SendPlayerInOutPointRequest(bool isIn, byte pointId)
	{
		requestID = 143;
		this.isIn = isIn;
        this.pointId = pointId;
	}

    public override BytesBuffer GetBody()
    {
        BytesBuffer body = new BytesBuffer(1 + 1);
        body.AddBool(isIn);
		body.AddByte(pointId);
        return body;
    }
}
