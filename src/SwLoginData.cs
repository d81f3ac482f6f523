/*
 * Builds the login-server requests and the role login sent to the game server. An account bind
 * stores the returned account in user state, saves it, then starts an account login. The account
 * login reads server endpoints, rewards and fields that depend on the login type, and saves them.
 * It then asks for the friend list and connects through whichever menu or lobby is open. The email
 * check hands its error code to the login page. RoleLoginRequest packs the user, save and language
 * data for the network manager.
 */
using UnityEngine;

/// <summary>
/// Binds an email and password to this device; a successful reply carries the account's email,
/// name, password and user id.
/// </summary>
public class SwAccountBindRequest : SwLoginRequest
{
	protected string mSendEmail;
	protected string mSendPassword;
	
	protected string mReceiveEmail;
	protected string mReceiveName;
	protected string mReceivePassword;
	protected int mReceiveUserId;
	
	public SwAccountBindRequest( string email, string password )
	{
		mSendEmail = email;
		mSendPassword = password;
		
		// The sign is a hash of the device UUID and goes in the query's test parameter, next to
		// the Base64 udid.
		mSign = Hash(GameApp.GetInstance().UUID);
	}
	
	protected override string GetUrl()
	{
		// Every query value except the sign is Base64-encoded; the platform enum goes as its
		// integer text.
		return "http://" + LOGIN_SERVER_ADDRESS + "/Sw2/SwAccountBind?email=" 
			+ ToBase64String(mSendEmail) + "&pwd=" 
			+ ToBase64String(mSendPassword) + "&udid=" 
			+ ToBase64String(GameApp.GetInstance().UUID) + "&mac=" 
			+ ToBase64String(GameApp.GetInstance().MacAddress) + "&ver=" 
			+ ToBase64String("120") + "&platform=" 
			+ ToBase64String(((int)Platform).ToString()) + "&test=" + mSign;
	}
	
	protected override void ReadData( BytesBuffer bb )
	{
		mReceiveErrorCode = bb.ReadInt();
		
		// The account fields follow only on success; on any other code the error code is the whole
		// payload, and the fields keep their defaults.
		if( mReceiveErrorCode == SwErrorCode.SUCCESS ) {

			// The read order must match the server's write order: email, name, password, then the
			// int user id.
			mReceiveEmail = bb.ReadStringShortLength();
			mReceiveName = bb.ReadStringShortLength();
			mReceivePassword = bb.ReadStringShortLength();
			mReceiveUserId = bb.ReadInt();
		}
	}
	
	public override void ProcessLogic()
	{
		if( mReceiveErrorCode == SwErrorCode.SUCCESS ) {
			
			UserState userState = GameApp.GetInstance().GetUserState();
			
			// Marks the account as registered and copies every returned field into user state
			// before saving, so a restart keeps the binding.
			userState.SetOnlineRegisted( true );
			userState.SetOnlineEmail( mReceiveEmail );
			userState.SetOnlineNickname( mReceiveName );
			userState.SetOnlinePassword( mReceivePassword );
			userState.SetOnlineUserId( mReceiveUserId );
			
			GameApp.GetInstance().Save();

			// The login gets true as its isRegist flag, so its timeout and error paths can choose
			// the registered-account message.
			SwAccountLoginRequest request = new SwAccountLoginRequest(true);
			GameApp.GetInstance().GetWWWManager().SendRequest(request);

			// The bind success box appears only while the login page exists; with no page open,
			// the login goes ahead silently.
			if (LoginPageScript.mInstance != null) {
				UIMsgBox.instance.ShowMessage(LoginPageScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_11"), (byte) MsgBoxType.LOGIN);
			}
		}
		else {
			if (LoginPageScript.mInstance != null) {
				// A version mismatch opens a download-app box tied to the login page; other codes
				// use the plain error box.
				if (mReceiveErrorCode == SwErrorCode.LOGIN_VERSION_MISMATCH ) {
					
					UIMsgBox.instance.ShowErrorCodeMessage( LoginPageScript.mInstance, mReceiveErrorCode, (byte) MsgBoxType.DOWNLOAD_APP );
				}
				else {
					UIMsgBox.instance.ShowErrorCodeMessage( mReceiveErrorCode );
				}
			}
		}
	}
}

/// <summary>
/// Logs in with the email and password stored in user state and receives the game server endpoints,
/// rewards and compensation.
/// </summary>
public class SwAccountLoginRequest : SwLoginRequest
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

	protected int	mReceiveBonusMithril;
	protected int	mReceiveCompensateMithril;
	protected int	mReceiveBonusGold;
	protected int	mReceiveCompensateGold;
	protected int	mReceiveCompensateExp;
	protected bool mReceiveCompensateMaterial;

	protected ServerType mReceiveServerType;

	/// <summary>
	/// Passed on to the game-server connect or RoleLoginRequest, and it picks the timeout and error
	/// messages.
	/// </summary>
	protected bool mIsRegist;
	
	public SwAccountLoginRequest( bool isRegist )
	{
		mIsRegist = isRegist;
	}
	
	protected override string GetUrl()
	{
		string udid = GameApp.GetInstance().UUID;
		// The sign is computed in GetUrl rather than the constructor, so it uses the UUID current
		// when the URL is built.
		mSign = Hash(udid);

		UserState user = GameApp.GetInstance().GetUserState();
		return "http://" + LOGIN_SERVER_ADDRESS + "/Sw2/SwAccountLogin?email=" 
			+ ToBase64String(user.GetOnlineEmail()) + "&pwd=" 
			+ ToBase64String(user.GetOnlinePassword()) + "&udid=" 
			+ ToBase64String(udid) + "&mac=" 
			+ ToBase64String(GameApp.GetInstance().MacAddress) + "&ver=" 
			+ ToBase64String("120") + "&device=" 
			+ ToBase64String(Device) + "&os=" 
			+ ToBase64String(OS) + "&platform=" 
			+ ToBase64String(((int)Platform).ToString()) + "&test=" + mSign;
	}
	
	protected override void ReadData( BytesBuffer bb )
	{
		mReceiveErrorCode = bb.ReadInt();
		
		if( mReceiveErrorCode == SwErrorCode.SUCCESS ) {

			// The login type comes first because it decides which optional strings follow before
			// the compensation exp.
			mReceiveLoginType = (ELoginType)bb.ReadByte();

			mReceiveUserId = bb.ReadInt();
			mReceiveIp = bb.ReadStringShortLength();
			// Ports arrive as shorts and widen into int fields.
			mReceiveLogicServerPort = bb.ReadShort();
			mReceiveVoidServerPort = bb.ReadShort();
			mReceiveFriendServerPort = bb.ReadShort();
			
			mReceiveDate = bb.ReadStringShortLength();
			
			mReceiveBonusMithril = bb.ReadInt();
			mReceiveCompensateMithril = bb.ReadInt();
			mReceiveBonusGold = bb.ReadInt();
			mReceiveCompensateGold = bb.ReadInt();
			
			// SUCCESS_ONLINE adds only the name; SUCCESS_BIND adds email, name and password. Any
			// other type adds none, and the next read is the exp int.
			if( mReceiveLoginType == ELoginType.SUCCESS_ONLINE ) {

				mReceiveName = bb.ReadStringShortLength();
			}
			
			if( mReceiveLoginType == ELoginType.SUCCESS_BIND ) {
				
				mReceiveEmail = bb.ReadStringShortLength();
				mReceiveName = bb.ReadStringShortLength();
				mReceivePassword = bb.ReadStringShortLength();
			}
			
			// These last three reads sit after the optional strings, so the length of each
			// optional string shifts where they start.
			mReceiveCompensateExp = bb.ReadInt();
			
			mReceiveServerType = (ServerType)bb.ReadByte();

			mReceiveCompensateMaterial = bb.ReadBool();
		}
	}
	
	public override void ProcessLogic()
	{
		if( mReceiveErrorCode == SwErrorCode.SUCCESS ) {
			
			UserState user = GameApp.GetInstance().GetUserState();
			
			// The logic port is not saved here; it is only passed to the connect call below.
			user.SetOnlineUserId( mReceiveUserId );
			user.SetServerAddress( mReceiveIp );
			user.SetVoidServerPort( mReceiveVoidServerPort );
			user.SetFriendServerPort( mReceiveFriendServerPort );
			
			user.SetBonusMithril( mReceiveBonusMithril );
			user.SetCompensateMithril( mReceiveCompensateMithril );
			user.SetBonusGold( mReceiveBonusGold );
			user.SetCompensateGold( mReceiveCompensateGold );
			
			user.SetCompensateExp( mReceiveCompensateExp );
			user.SetCompensateMaterial( mReceiveCompensateMaterial );
			
			// Name and binding updates follow the same login-type split as ReadData, so each field
			// is written only when it was read.
			if( mReceiveLoginType == ELoginType.SUCCESS_ONLINE ) {

				user.SetOnlineNickname( mReceiveName );
			}
			
			if( mReceiveLoginType == ELoginType.SUCCESS_BIND ) {

				user.SetOnlineRegisted( true );
				user.SetOnlineEmail( mReceiveEmail );
				user.SetOnlineNickname( mReceiveName );
				user.SetOnlinePassword( mReceivePassword );
			}

			// Users count as USER unless the login is anonymous.
			EUserType userType = EUserType.USER;
			if( mReceiveLoginType == ELoginType.SUCCESS_ANONYMOUS ) {
				
				userType = EUserType.GUEST;

				user.SetGuestRegisted(true);
				// The guest nickname is "Guest" plus the user id; for example, id 42 gives
				// "Guest42".
				user.SetOnlineNickname("Guest" + mReceiveUserId);
			}
			
			// Saved before the lobby reads the nickname back, so the lobby name matches what was
			// stored.
			GameApp.GetInstance().Save();

			Lobby.GetInstance().SetUserName(user.GetOnlineNickname());
			Lobby.GetInstance().SetLoginTime(System.DateTime.Now);
			Lobby.GetInstance().CurrentServerType = mReceiveServerType;

			// The friend request carries the server date string from this reply.
			SwFriendGetRequest friendGetRequest = new SwFriendGetRequest(mReceiveDate);
			GameApp.GetInstance().GetWWWManager().SendRequest(friendGetRequest);
			
			// Only one target connects, checked in this order: main menu, 2D main menu, then
			// lobby. If none exists, nothing connects.
			if( MainMenuScript.mInstance != null ) {

				MainMenuScript.mInstance.ConnectToGameServer( mReceiveIp, mReceiveLogicServerPort, mReceiveUserId, mReceiveDate, userType, mIsRegist );
			}
			else if( MainMenu2DScript.mInstance != null ) {

				MainMenu2DScript.mInstance.ConnectToGameServer( mReceiveIp, mReceiveLogicServerPort, mReceiveUserId, mReceiveDate, userType, mIsRegist );
			}
			else if( LobbyScript.mInstance != null ) {

				// From the lobby, the role login goes straight to the network manager instead of
				// through a menu's ConnectToGameServer.
				RoleLoginRequest roleLoginRequest = new RoleLoginRequest(Lobby.GetInstance().GetUserName(), mReceiveUserId, mReceiveDate, (byte)userType, mIsRegist);
				GameApp.GetInstance().GetNetworkManager().SendRequest(roleLoginRequest);

				if (MainMenuScript.mInstance != null) {
					UIMsgBox.instance.ShowMessage(MainMenuScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_PVP_CONNECT"), (byte)MsgBoxType.CONNECTING);
				}
				else if (MainMenu2DScript.mInstance != null) {
					UIMsgBox.instance.ShowMessage(MainMenu2DScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_PVP_CONNECT"), (byte)MsgBoxType.CONNECTING);
				}
			}
		}
		else {
			// Like the other outcomes, the version-mismatch box goes to the first open screen
			// among main menu, 2D main menu and lobby.
			if( mReceiveErrorCode == SwErrorCode.LOGIN_VERSION_MISMATCH ) {
				
				if( MainMenuScript.mInstance != null ) {
					UIMsgBox.instance.ShowErrorCodeMessage( MainMenuScript.mInstance, mReceiveErrorCode, (byte) MsgBoxType.DOWNLOAD_APP );
				}
				else if( MainMenu2DScript.mInstance != null ) {
					UIMsgBox.instance.ShowErrorCodeMessage( MainMenu2DScript.mInstance, mReceiveErrorCode, (byte) MsgBoxType.DOWNLOAD_APP );
				}
				else if( LobbyScript.mInstance != null ) {
					UIMsgBox.instance.ShowErrorCodeMessage( LobbyScript.mInstance, mReceiveErrorCode, (byte) MsgBoxType.DOWNLOAD_APP );
				}
			}
			else if (mReceiveErrorCode == SwErrorCode.LOGIN_PASSWORD_INCORRECT)
			{
				// A wrong password closes the current box and loads the new-password prefab,
				// placing it at y 1500 with no rotation.
				UIMsgBox.instance.CloseMessage();
				GameObject prefab = Resources.Load("UI/Menu/OptionUI/Prefab/NewPasswordUI") as GameObject;
				Object.Instantiate(prefab, new Vector3(0,1500,0), Quaternion.identity);
			}
			else {
				// All other error codes show a box of type CONFIRM_QUIT.
				if( MainMenuScript.mInstance != null ) {
					UIMsgBox.instance.ShowErrorCodeMessage( MainMenuScript.mInstance, mReceiveErrorCode, (byte) MsgBoxType.CONFIRM_QUIT );
				}
				else if( MainMenu2DScript.mInstance != null ) {
					UIMsgBox.instance.ShowErrorCodeMessage( MainMenu2DScript.mInstance, mReceiveErrorCode, (byte) MsgBoxType.CONFIRM_QUIT );
				}
				else if( LobbyScript.mInstance != null ) {
					UIMsgBox.instance.ShowErrorCodeMessage( LobbyScript.mInstance, mReceiveErrorCode, (byte) MsgBoxType.CONFIRM_QUIT );
				}
			}
		}
	}
	
	public override void OnTimeOut()
	{
		// The warning text depends on both flags: a registration login for an account already
		// marked registered gets one message, all other cases get the other. The box pairs CONFIRM
		// with QUIT.
		if( mIsRegist && GameApp.GetInstance().GetUserState().GetOnlineRegisted() ) {

			if( MainMenuScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( MainMenuScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_29"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.QUIT );
			}
			else if( MainMenu2DScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( MainMenu2DScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_29"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.QUIT );
			}
			else if( LobbyScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( LobbyScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_29"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.QUIT );
			}
		}
		else {
			if( MainMenuScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( MainMenuScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.QUIT );
			}
			else if( MainMenu2DScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( MainMenu2DScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.QUIT );
			}
			else if( LobbyScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( LobbyScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.QUIT );
			}
		}
	}

	public override void OnResponseError()
	{
		// Uses the same message choice as OnTimeOut, but the box pairs CONFIRM with SAFE_QUIT
		// instead of QUIT.
		if( mIsRegist && GameApp.GetInstance().GetUserState().GetOnlineRegisted() ) {
			
			if( MainMenuScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( MainMenuScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_29"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.SAFE_QUIT );
			}
			else if( MainMenu2DScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( MainMenu2DScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_29"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.SAFE_QUIT );
			}
			else if ( LobbyScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( LobbyScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_29"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.SAFE_QUIT );
			}
		}
		else {
			if( MainMenuScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( MainMenuScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.SAFE_QUIT );
			}
			else if( MainMenu2DScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( MainMenu2DScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.SAFE_QUIT );
			}
			else if( LobbyScript.mInstance != null ) {
				UIMsgBox.instance.ShowMessage( LobbyScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), (byte)MsgBoxType.CONFIRM, (byte)MsgBoxType.SAFE_QUIT );
			}
		}
	}
}

/// <summary>
/// Checks an email with the login server. Unlike bind and login, its query has no sign.
/// </summary>
public class SwAccountEmailCheckRequest : SwLoginRequest
{
	protected string mSendEmail;

	public SwAccountEmailCheckRequest( string email )
	{
		mSendEmail = email;
	}
	
	protected override string GetUrl()
	{
		return "http://" + LOGIN_SERVER_ADDRESS + "/Sw2/SwAccountEmailCheck?email=" + ToBase64String(mSendEmail) + "&ver=" + ToBase64String("120") + "&platform=" + ToBase64String(((int)Platform).ToString());
	}
	
	protected override void ReadData( BytesBuffer bb )
	{
		mReceiveErrorCode = bb.ReadInt();
	}
	
	public override void ProcessLogic()
	{
		// If the login page is gone, the result is dropped.
		if (LoginPageScript.mInstance != null){
			LoginPageScript.mInstance.Register_CheckEmailResult(mReceiveErrorCode);
		}
	}
}

/// <summary>
/// A game-server request, sent through the network manager, that tells the server who is logging in
/// and which save is held on the device.
/// </summary>
public class RoleLoginRequest:Request
{
	protected string userName;
	protected int    userID;
	protected string date;
	protected byte   userType;
	protected bool   isRegist;
	protected int    saveNum;
	protected string saveIdentity;
	protected int	 lastAnnouncementId;
	protected byte   language;

	/// <summary>
	/// Save number, save identity, announcement id and language are taken from global state now,
	/// not when the body is built.
	/// </summary>
	public RoleLoginRequest( string userName, int userID, string date, byte userType, bool isRegist )
	{
		requestID = RequestID.ROLE_LOGIN;
		this.userName = userName;
		this.date     = date;
		this.userID   = userID;
		this.userType = userType;
		this.isRegist = isRegist;
		saveNum   = GameApp.GetInstance().GetUserState().GetSaveNum();
		saveIdentity = GameApp.GetInstance().GetUserState().GetSaveIdentity();
		// A null save identity becomes empty so that the body always has a string to write.
		if(saveIdentity == null)
			saveIdentity = string.Empty;
		lastAnnouncementId = GameApp.GetInstance().GetUserState().lastAnnouncementId;
		language = (byte) LocalizationManager.GetInstance().currentLanguage;
	}

	public override BytesBuffer GetBody()
	{
		// Field order here is the wire format: id, name, date, type, regist flag, save number,
		// identity, announcement id, language.
		BytesBuffer bb = new BytesBuffer();
		bb.AddInt( userID );
		bb.AddString( userName );
		bb.AddString( date );
		bb.AddByte ( userType );
		bb.AddBool ( isRegist );
		bb.AddInt  ( saveNum );
		bb.AddString( saveIdentity );
		bb.AddInt ( lastAnnouncementId );
		bb.AddByte (language);
		return bb;
	}
}
