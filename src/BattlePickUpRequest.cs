/// <summary>
/// Request with ID 154 whose body is a single byte, the pickup ID given to the constructor.
/// </summary>
public class BattlePickUpRequest:Request
{
    protected byte battlePickupId;
    public BattlePickUpRequest(byte battlePickupId)
    {
        requestID = 154;
        this.battlePickupId = battlePickupId;
    }
    public override BytesBuffer GetBody()
    {
        BytesBuffer body = new BytesBuffer(1);
        body.AddByte(battlePickupId);
        return body;
    }
}
