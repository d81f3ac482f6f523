// Tells the game server the player left the room; the body is empty.
public class LeaveRoomRequest : Request
{
	public LeaveRoomRequest()
	{
		requestID = RequestID.LEAVE_ROOM;
	}

	public override BytesBuffer GetBody()
	{
		return new BytesBuffer(0);
	}
}
