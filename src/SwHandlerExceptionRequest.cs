/// <summary>
/// Reports an exception to the game server at the address and void-server port held in user state.
/// The body holds the account id, then the message with a short length prefix. ProcessLogic ignores
/// the reply.
/// </summary>
public class SwHandlerExceptionRequest : WWWRequest {

	private int mAccountId;
	private string mExMessage;
	
	public SwHandlerExceptionRequest( int accountId, string exMessage )
	{
		mAccountId = accountId;
		mExMessage = exMessage;
	}
	
	protected override string GetUrl()
	{
		return "http://" + GameApp.GetInstance().GetUserState().GetServerAddress() + ":" + GameApp.GetInstance().GetUserState().GetVoidServerPort() + "/Sw2/SwHandlerException";
	}
	
	public override void ProcessLogic()
	{
		
	}
	
	protected override BytesBuffer GetBody()
	{
		BytesBuffer bb = new BytesBuffer( 16384 );
		
		bb.AddInt( mAccountId );
		bb.AddStringShortLength( mExMessage );

		return bb;
	}
}
