public class CatchTheFlagRequest : Request
{
    public CatchTheFlagRequest()
    {
        requestID = 135;
    }
    public override BytesBuffer GetBody()
    {
        BytesBuffer body = new BytesBuffer(0);
        return body;
    }
}
