// Tells the game server the player is on a vehicle of this type; the body is one byte, the type.
public class PlayerGetOnVehicleRequest : Request
{
	protected EVehicleType mVehicleType;

	public PlayerGetOnVehicleRequest(EVehicleType vehicleType)
	{
		requestID = RequestID.PLAYER_GET_ON_VEHICLE;
		mVehicleType = vehicleType;
	}

	public override BytesBuffer GetBody()
	{
		BytesBuffer body = new BytesBuffer(1);
		body.AddByte((byte)mVehicleType);
		return body;
	}
}
