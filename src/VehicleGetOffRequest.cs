// Tells the game server the player is off the vehicle; the body is one bool, true for a normal get-off, false when the vehicle was destroyed.
public class VehicleGetOffRequest : Request
{
	protected bool mNormal;

	public VehicleGetOffRequest(bool normal)
	{
		requestID = RequestID.VEHICLE_GET_OFF;
		mNormal = normal;
	}

	public override BytesBuffer GetBody()
	{
		BytesBuffer body = new BytesBuffer(1);
		body.AddBool(mNormal);
		return body;
	}
}
