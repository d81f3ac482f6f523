/// <summary>
/// Request that carries only its fixed ID and a zero-length body.
/// </summary>
public class VSGameEndRequest : Request
{
    public VSGameEndRequest()
    {
        requestID = 128;
    }

    public override BytesBuffer GetBody()
    {
        return new BytesBuffer(0);
    }

}
