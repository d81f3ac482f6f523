/*
 * Asks the login server to validate a password and reports the returned error code only to the
 * login page, if it exists.
 */
using UnityEngine;
using System.Text;

public class SwAccountPasswordCheckRequest : SwLoginRequest
{
	protected string mSendPassword;
	
	public SwAccountPasswordCheckRequest (string password)
	{
		mSendPassword = password;
	}
	
	protected override string GetUrl ()
	{
		StringBuilder url = new StringBuilder ();
		url.Append ("http://").Append (LOGIN_SERVER_ADDRESS)
			.Append ("/Sw2/SwAccountPasswordCheck?pwd=").Append (ToBase64String (mSendPassword))
			.Append ("&ver=").Append (ToBase64String ("120"))
			.Append ("&platform=").Append (ToBase64String (((int)Platform).ToString ()));
		
		return url.ToString ();
	}
	
	protected override void ReadData (BytesBuffer bb)
	{
		// The reply body is a single int error code.
		mReceiveErrorCode = bb.ReadInt ();
	}
	
	public override void ProcessLogic ()
	{
		if (LoginPageScript.mInstance != null) {
			LoginPageScript.mInstance.Register_CheckPasswordResult (mReceiveErrorCode);
		}
	}
}
