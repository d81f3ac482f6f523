/*
 * Registers a new online account. GetUrl builds a signed register URL, ReadData parses the reply,
 * and ProcessLogic applies it. On SUCCESS, the email, nickname, password and user id that the
 * server sends back are stored in UserState, the game is saved, and a login request is sent at
 * once. Failures are passed to the login page's per-field result handlers or shown as error
 * dialogs.
 */
using UnityEngine;
using System.Text;

public class SwAccountRegistRequest : SwLoginRequest
{
	protected string mSendEmail;
	protected string mSendName;
	protected string mSendPassword;
	
	protected string mReceiveEmail;
	protected string mReceiveName;
	protected string mReceivePassword;
	protected int mReceiveUserId;
	
	public SwAccountRegistRequest (string email, string name, string password)
	{
		mSendEmail = email;
		mSendName = name;
		mSendPassword = password;
	}
	
	protected override string GetUrl ()
	{
		string uuid = GameApp.GetInstance ().UUID;
		// mSign is the Hash of the same UUID sent as udid, and it is appended as the test
		// parameter.
		mSign = Hash (uuid);
		
		StringBuilder url = new StringBuilder ();
		url.Append ("http://").Append (LOGIN_SERVER_ADDRESS)
			.Append ("/Sw2/SwAccountRegister?email=").Append (ToBase64String (mSendEmail))
			.Append ("&nickname=").Append (ToBase64String (mSendName))
			.Append ("&pwd=").Append (ToBase64String (mSendPassword))
			.Append ("&udid=").Append (ToBase64String (uuid))
			.Append ("&mac=").Append (ToBase64String (GameApp.GetInstance ().MacAddress))
			.Append ("&ver=").Append (ToBase64String ("120"))
			.Append ("&platform=").Append (ToBase64String (((int)Platform).ToString ()))
			.Append ("&device=").Append (ToBase64String (Device))
			.Append ("&os=").Append (ToBase64String (OS))
			.Append ("&test=").Append (mSign);
		return url.ToString ();
	}
	
	protected override void ReadData (BytesBuffer bb)
	{
		mReceiveErrorCode = bb.ReadInt ();
		// Only a SUCCESS reply is parsed further; on any other code the received strings stay null
		// and the user id stays 0.
		if (mReceiveErrorCode == SwErrorCode.SUCCESS) {
			mReceiveEmail = bb.ReadStringShortLength ();
			mReceiveName = bb.ReadStringShortLength ();
			mReceivePassword = bb.ReadStringShortLength ();
			mReceiveUserId = bb.ReadInt ();
		}
	}
	
	public override void ProcessLogic ()
	{
		if (mReceiveErrorCode == SwErrorCode.SUCCESS) {
			UserState state = GameApp.GetInstance ().GetUserState ();
			state.SetOnlineRegisted (true);
			state.SetOnlineEmail (mReceiveEmail);
			state.SetOnlineNickname (mReceiveName);
			state.SetOnlinePassword (mReceivePassword);
			state.SetOnlineUserId (mReceiveUserId);
			
			// Only one menu gets the flag: MainMenu2DScript is checked only when MainMenuScript
			// has no instance.
			if (MainMenuScript.mInstance != null) {
				MainMenuScript.mInstance.bIsRegist = true;
			}
			else if (MainMenu2DScript.mInstance != null) {
				MainMenu2DScript.mInstance.bIsRegist = true;
			}
			GameApp.GetInstance ().Save ();
			
			AndroidPluginScript.appsflyertackRegistration ();
			
			SwAccountLoginRequest loginRequest = new SwAccountLoginRequest (true);
			GameApp.GetInstance ().GetWWWManager ().SendRequest (loginRequest);
			
			if (LoginPageScript.mInstance != null) {
				UIMsgBox.instance.ShowMessage (LoginPageScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_11"), (byte)UIMsgBox.MESSAGE_TYPE.HINT);
				
				// The same code goes to all three field handlers so that each can update its own
				// field.
				LoginPageScript.mInstance.Register_CheckPasswordResult (mReceiveErrorCode);
				LoginPageScript.mInstance.Register_CheckNickNameResult (mReceiveErrorCode);
				LoginPageScript.mInstance.Register_CheckEmailResult (mReceiveErrorCode);
			}
		} else if (mReceiveErrorCode == SwErrorCode.LOGIN_VERSION_MISMATCH) {
			// A version mismatch gets its own dialog type, RETURN_LOGIN_PAGE, with the login page
			// as listener.
			UIMsgBox.instance.ShowErrorCodeMessage (LoginPageScript.mInstance, mReceiveErrorCode, (byte)UIMsgBox.MESSAGE_TYPE.RETURN_LOGIN_PAGE);
		} else if (mReceiveErrorCode == SwErrorCode.ACCOUNT_EMAIL_EXIST ||
			mReceiveErrorCode == SwErrorCode.ACCOUNT_EMAIL_INVALID ||
			mReceiveErrorCode == SwErrorCode.ACCOUNT_NAME_EXIST ||
			mReceiveErrorCode == SwErrorCode.ACCOUNT_NAME_INVALID ||
			mReceiveErrorCode == SwErrorCode.ACCOUNT_PASSWORD_INVALID) {
			if (LoginPageScript.mInstance != null) {
				// Field-level failures show one NO_MATCH hint, then pass the code to every field
				// handler.
				UIMsgBox.instance.ShowMessage (LoginPageScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_13"), (byte)UIMsgBox.MESSAGE_TYPE.NO_MATCH);
				
				LoginPageScript.mInstance.Register_CheckPasswordResult (mReceiveErrorCode);
				LoginPageScript.mInstance.Register_CheckNickNameResult (mReceiveErrorCode);
				LoginPageScript.mInstance.Register_CheckEmailResult (mReceiveErrorCode);
			}
		} else {
			// Any other code shows a generic error dialog, but only while the login page exists.
			if (LoginPageScript.mInstance != null) {
				UIMsgBox.instance.ShowErrorCodeMessage (mReceiveErrorCode);
			}
		}
	}
}
