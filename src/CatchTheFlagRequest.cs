/// <summary>
/// Request with ID 135 whose body is an empty, zero-length buffer.
/// </summary>
public class CatchTheFlagRequest : Request
{
    public CatchTheFlagRequest()
    {
        requestID = 135;
    }
    public override BytesBuffer GetBody()
    {
        return new BytesBuffer(0);
    }
}
