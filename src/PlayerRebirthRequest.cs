// Tells the game server the dead player is back in play; the body is empty.
public class PlayerRebirthRequest : Request
{
	public PlayerRebirthRequest()
	{
		requestID = RequestID.PLAYER_REBIRTH;
	}

	public override BytesBuffer GetBody()
	{
		return new BytesBuffer(0);
	}
}
