/*
 * Asks the login server whether a nickname is usable, then passes the returned error code to the
 * login page and the rename page, whichever of them exist.
 */
using UnityEngine;
using System.Text;

public class SwAccountNameCheckRequest : SwLoginRequest
{
	protected string mSendName;
	
	public SwAccountNameCheckRequest (string name)
	{
		mSendName = name;
	}
	
	protected override string GetUrl ()
	{
		StringBuilder url = new StringBuilder ();
		// Each query value is Base64-encoded with ToBase64String before it is appended.
		url.Append ("http://").Append (LOGIN_SERVER_ADDRESS)
			.Append ("/Sw2/SwAccountNameCheck?nickname=").Append (ToBase64String (mSendName))
			.Append ("&ver=").Append (ToBase64String ("120"))
			.Append ("&platform=").Append (ToBase64String (((int)Platform).ToString ()));
		
		return url.ToString ();
	}
	
	protected override void ReadData (BytesBuffer bb)
	{
		mReceiveErrorCode = bb.ReadInt ();
	}
	
	public override void ProcessLogic ()
	{
		// The two checks are independent, so both pages are notified if both exist, and a closed
		// page is skipped.
		if (LoginPageScript.mInstance != null) {
			LoginPageScript.mInstance.Register_CheckNickNameResult (mReceiveErrorCode);
		}
		
		if (EditNamePageScript.mInstance != null) {
			EditNamePageScript.mInstance.Register_CheckNickNameResult (mReceiveErrorCode);
		}
	}
}
