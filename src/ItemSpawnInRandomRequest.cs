/// <summary>
/// Request with ID 150 whose two-byte body holds the spawn point ID, then the pickup ID.
/// </summary>
public class ItemSpawnInRandomRequest:Request
{
    protected byte pointID;
    protected byte pickupID;

    public ItemSpawnInRandomRequest(byte pointID, byte pickupID)
    {
        requestID = 150;
        this.pointID = pointID;
        this.pickupID = pickupID;
    }

    public override BytesBuffer GetBody()
    {
        BytesBuffer body = new BytesBuffer(2);
        body.AddByte(pointID);
        body.AddByte(pickupID);
        return body;
    }
}
