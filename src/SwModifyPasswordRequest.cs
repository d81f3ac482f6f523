/*
 * Asks the login server to start a password change for the signed-in online user, then reports the
 * outcome in a message box. Success shows a confirmation naming the stored email, a version
 * mismatch shows a store-download prompt, and any other code shows the generic error box.
 */
using UnityEngine;

public class SwModifyPasswordRequest : SwLoginRequest 
{
public SwModifyPasswordRequest()
	{
	}
	
	protected override string GetUrl()
	{
		// Unlike the UDID requests, the signature covers the online user id, which is also sent
		// without Base64.
		mSign = Hash(GameApp.GetInstance().GetUserState().GetOnlineUserId().ToString());

		// 1 for simplified or traditional Chinese, 0 for every other language.
		int lang=0;
		if(LocalizationManager.GetInstance().currentLanguage == EUserLanguage.CHINESE_SIMPLIFIED || 
			LocalizationManager.GetInstance().currentLanguage == EUserLanguage.CHINESE_TRADITIONAL)
		{
			lang = 1;
		}
		
		string url =  "http://" + LOGIN_SERVER_ADDRESS + "/Sw2/SwModifyPasswordRequest" +
					  "?userId="+ GameApp.GetInstance().GetUserState().GetOnlineUserId().ToString() +
					  "&ver="+	ToBase64String("120") +
					  "&platform=" + ToBase64String(((int)Platform).ToString()) +
					  "&language=" + lang.ToString()+
					  "&test="+	mSign;
		return url;
		
	}	
	
	protected override void ReadData(BytesBuffer bb)
	{		
		mReceiveErrorCode = bb.ReadInt();
	}
	
	public override void ProcessLogic()
	{
		if (mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
            UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_CHANGE_PW_08", GameApp.GetInstance().GetUserState().GetOnlineEmail()));
        }		
		else if(mReceiveErrorCode == SwErrorCode.LOGIN_VERSION_MISMATCH)
		{
			// DOWNLOAD_APP is the event id that LoginPageScript receives when the box's buttons
			// are pressed.
			UIMsgBox.instance.ShowErrorCodeMessage(LoginPageScript.mInstance, this.mReceiveErrorCode, (byte)MsgBoxType.DOWNLOAD_APP);
		}
		else
        {
            UIMsgBox.instance.ShowErrorCodeMessage(mReceiveErrorCode);
        }
	}    
}
