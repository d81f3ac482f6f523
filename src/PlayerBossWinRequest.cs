/// <summary>
/// Request that carries only its fixed ID and an empty body.
/// </summary>
public class PlayerBossWinRequest : Request
{
    public PlayerBossWinRequest()
    {
        requestID = 256;
    }

    public override BytesBuffer GetBody()
    {
        return new BytesBuffer();
    }
}
