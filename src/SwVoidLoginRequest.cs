/*
 * Logs the stored online account in again on behalf of the wrapped mRequestToSend. On success, it
 * copies the reply's user id, server address, ports and reward amounts into UserState, saves, and
 * sends SwVoidAccountPassRequest wrapping the same request. On failure, timeout or response error,
 * it hands control back to the wrapped request's own handlers.
 */
using UnityEngine;

public class SwVoidLoginRequest : SwLoginRequest 
{		
	protected ELoginType mReceiveLoginType;
	
	protected string mReceiveEmail;
	protected string mReceiveName;
	protected string mReceivePassword;
	
	protected int mReceiveUserId;	
	protected string mReceiveIp;
	
	protected int mReceiveLogicServerPort;
	protected int mReceiveVoidServerPort;
	protected int mReceiveFriendServerPort;
	
	protected string mReceiveDate;
	
	protected int mReceiveBonusMithril = 0;
	protected int mReceiveCompensateMithril = 0;
		
	protected int mReceiveBonusGold = 0;
	protected int mReceiveCompensateGold = 0;
		
	protected int mReceiveCompensateExp = 0;

    protected ServerType mReceiveServerType;
	
	protected bool mIsRegist;

	/// <summary>
	/// The request waiting on this login; it is passed on to SwVoidAccountPassRequest after
	/// success.
	/// </summary>
	private WWWRequest mRequestToSend;
	
	public SwVoidLoginRequest(WWWRequest request)
	{
		this.mRequestToSend = request;
	}


	protected override string 	GetUrl()
	{
		string udid = GameApp.GetInstance().UUID;
		mSign = Hash(udid);
		
		UserState userState = GameApp.GetInstance().GetUserState();
		
		// Email and password are read from the saved UserState, so whatever is stored there at
		// send time is what the server checks.
		string url =  "http://" + LOGIN_SERVER_ADDRESS + "/Sw2/SwAccountLogin" +
			"?email="+	ToBase64String(userState.GetOnlineEmail())   +
			"&pwd="+	ToBase64String(userState.GetOnlinePassword()) +
			"&udid="+ 	ToBase64String(udid)+
			"&ver="+	ToBase64String("120")+
			"&device="+	ToBase64String(Device) +
			"&os="+		ToBase64String(OS) +
			"&platform=" + 	ToBase64String(((int)Platform).ToString()) +
			"&test="+	mSign;
		return url;
	}
	
	/// <summary>
	/// Every field is read in the reply's order, so adding or removing a read shifts everything
	/// that follows. The name appears only for SUCCESS_ONLINE, and email, name and password only
	/// for SUCCESS_BIND; both sit before the compensation exp and server type.
	/// </summary>
	protected override void 	ReadData(BytesBuffer bb)
	{		
		mReceiveErrorCode = bb.ReadInt();
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			mReceiveLoginType = (ELoginType)bb.ReadByte();			
			
			mReceiveUserId	= bb.ReadInt();
			mReceiveIp		= bb.ReadStringShortLength();
			
			// Each port is read as a short and widened to int.
			mReceiveLogicServerPort		= bb.ReadShort();
			mReceiveVoidServerPort		= bb.ReadShort();
			mReceiveFriendServerPort	= bb.ReadShort();
			
			mReceiveDate	= bb.ReadStringShortLength();
			
			mReceiveBonusMithril = bb.ReadInt();
			mReceiveCompensateMithril = bb.ReadInt();
			
			mReceiveBonusGold = bb.ReadInt();
			mReceiveCompensateGold = bb.ReadInt();
			
			if(mReceiveLoginType == ELoginType.SUCCESS_ONLINE)
			{
				mReceiveName = bb.ReadStringShortLength();
			}

			if(mReceiveLoginType == ELoginType.SUCCESS_BIND)
			{
				mReceiveEmail		= bb.ReadStringShortLength();
				mReceiveName	= bb.ReadStringShortLength();	
				mReceivePassword	= bb.ReadStringShortLength();
			}
			
			mReceiveCompensateExp = bb.ReadInt();

            mReceiveServerType = (ServerType)bb.ReadByte();
		}
	}
	
	public override void ProcessLogic()
	{
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			UserState userState = GameApp.GetInstance().GetUserState();
			
			userState.SetOnlineUserId(this.mReceiveUserId);	
			userState.SetServerAddress(this.mReceiveIp);
			
			userState.SetVoidServerPort(this.mReceiveVoidServerPort);			
			userState.SetFriendServerPort(this.mReceiveFriendServerPort);

			userState.SetBonusMithril(this.mReceiveBonusMithril);
			userState.SetCompensateMithril(this.mReceiveCompensateMithril);
			
			userState.SetBonusGold(this.mReceiveBonusGold);
			userState.SetCompensateGold(this.mReceiveCompensateGold);
			
			userState.SetCompensateExp(this.mReceiveCompensateExp);
			
			// The login type decides which identity data is kept. An online login sets the
			// nickname. A bind marks the account registered and replaces the email, nickname and
			// password. An anonymous login marks a guest named from the id, so id 42 gives
			// Guest42.
			if(mReceiveLoginType == ELoginType.SUCCESS_ONLINE)
			{
				userState.SetOnlineNickname(this.mReceiveName);
			}
			
			if(mReceiveLoginType == ELoginType.SUCCESS_BIND)
			{
				userState.SetOnlineRegisted(true);
				userState.SetOnlineEmail(this.mReceiveEmail);
				userState.SetOnlineNickname(this.mReceiveName);
				userState.SetOnlinePassword(this.mReceivePassword);
			}
			if(mReceiveLoginType == ELoginType.SUCCESS_ANONYMOUS)
			{
				userState.SetGuestRegisted(true);
				userState.SetOnlineNickname("Guest" + mReceiveUserId.ToString());
			}
			
			// Saving before the next request is sent keeps the new server details even if that
			// request fails.
			GameApp.GetInstance().Save();
			
			// 继续验证
			SwVoidAccountPassRequest accountPassRequest = 
				new SwVoidAccountPassRequest(this.mRequestToSend);
			
			GameApp.GetInstance().GetWWWManager().SendRequest(accountPassRequest);
		}
		else
		{
			// Failure codes go to the wrapped request's OnVerifyFail instead of showing a message
			// here.
			this.mRequestToSend.OnVerifyFail(mReceiveErrorCode);
		}
	}

	public override void OnTimeOut()
	{
		// With no wrapped request, a timeout or response error ends here without any further
		// action.
		if (mRequestToSend != null)
		{
			mRequestToSend.OnTimeOut();
		}
	}

	public override void OnResponseError()
	{
		if (mRequestToSend != null)
		{
			mRequestToSend.OnVerifyResponseError();
		}
	}
}
