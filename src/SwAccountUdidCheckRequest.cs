/*
 * Asks the login server whether this device's UDID belongs to a registered account or a guest
 * account, and turns the answer into UI. A registered device gets a yes/no box with
 * EID_ACHIEVEMENT_GOTO_OPTION, which OptionMainPageScript.OnMsgButtonClick handles when the
 * request came from options. An unregistered device gets the QuickRegisterUI panel and the
 * register tutorial. isFromOption chooses whose static instance listens to each message this
 * request shows, and it is also passed on to the panel.
 */
using UnityEngine;
using System.Security.Cryptography;

public class SwAccountUdidCheckRequest : SwLoginRequest 
{
	protected bool mIsFromOption;
	protected bool mHasRegistered;
	protected bool mHasGuestAccount;
	
	protected string mReceiveEmail;
	protected string mReceiveName;
	
	/// <summary>
	/// Stays 0 unless the reply reports a guest account; QuickRegisterScript uses it only when
	/// HasGuestAccount is true.
	/// </summary>
	protected int mReceiveUserId;
	
	public SwAccountUdidCheckRequest(bool isFromOption)
	{
		mIsFromOption = isFromOption;	
	}
	
	protected override string 	GetUrl()
	{
		string udid = GameApp.GetInstance().UUID;
		// Signs the raw UDID. The UDID itself is sent Base64-encoded as udid, and the hash is sent
		// in the test parameter.
		mSign = Hash(udid);
		
		string url =  "http://" + LOGIN_SERVER_ADDRESS + "/Sw2/SwAccountUdidCheck" +
			"?udid="+ 	ToBase64String(udid)+
			"&ver="+	ToBase64String("120")+
			"&platform=" + 	ToBase64String(((int)Platform).ToString()) +
			"&test="+	mSign;
		return url;
	}
	
	protected override void 	ReadData(BytesBuffer bb)
	{		
		// Reads must follow the reply's layout exactly. First comes an int error code. On success,
		// a registered flag follows, and then either the email and name, or a guest flag and, if
		// that is set, the guest user id. On any other code, nothing more is read and the other
		// fields keep their defaults.
		mReceiveErrorCode = bb.ReadInt();
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			mHasRegistered = bb.ReadBool();
			if(mHasRegistered)
			{
				mReceiveEmail = bb.ReadStringShortLength();
				mReceiveName = bb.ReadStringShortLength();
			}
			else
			{
				mHasGuestAccount = bb.ReadBool();
				if(mHasGuestAccount)
				{
					mReceiveUserId = bb.ReadInt();				
				}
			}
		}
	}
	
	public override void ProcessLogic()
	{
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			if(mHasRegistered)
			{
				if(mIsFromOption == true)
				{
                    UIMsgBox.instance.ShowMessage(OptionMainPageScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_SPHINT6", mReceiveEmail, mReceiveName), UIMsg.UIMsgType.YES_NO, (byte)UIMsgEventID.EID_ACHIEVEMENT_GOTO_OPTION);
				}
				else
				{
					UIMsgBox.instance.ShowMessage(MainMenu2DScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_SPHINT6", mReceiveEmail, mReceiveName), UIMsg.UIMsgType.YES_NO, (byte)UIMsgEventID.EID_ACHIEVEMENT_GOTO_OPTION);
				}
                // Marking the register tutorial as watched makes a later Trigger for it return
                // false without showing anything.
                TutorialManager.GetInstance().SetTutorialWatched(TutorialTriggerType.REGISTER_TUTORIAL, true);
			}
			else
			{
				// Closes the open box, such as the waiting message shown before the request was
				// sent.
				UIMsgBox.instance.CloseMessage();
				
				GameObject obj = Resources.Load("UI/Menu/OptionUI/Prefab/QuickRegisterUI") as GameObject;
				// The fields are set right after Instantiate; QuickRegisterScript reads them in
				// Start, which Unity runs later, so they are in place in time.
				GameObject newObj = (GameObject)(GameObject.Instantiate(obj, new Vector3(0f, 1500f, 0f), Quaternion.identity));
				
				QuickRegisterScript script = newObj.GetComponent<QuickRegisterScript>();
				if(null != script)
				{
					script.HasGuestAccount = mHasGuestAccount;
					script.UserId = mReceiveUserId;
					script.IsFromOption = mIsFromOption;
				}
                // Trigger shows the tutorial only if it has not been watched, and marks it as
                // watched.
                TutorialManager.GetInstance().Trigger(TutorialTriggerType.REGISTER_TUTORIAL);
			}
		}
		else if(mReceiveErrorCode == SwErrorCode.LOGIN_VERSION_MISMATCH)
		{
			// Passing DOWNLOAD_APP as the event id means that, with OptionMainPageScript as
			// listener, an OK on the box opens the store link.
			if(mIsFromOption == true)
			{
				if(OptionMainPageScript.mInstance != null)
				{
                    UIMsgBox.instance.ShowErrorCodeMessage(OptionMainPageScript.mInstance, mReceiveErrorCode, (byte)MsgBoxType.DOWNLOAD_APP);
				}
			}
			else
			{
				// Outside options, MainMenuScript is tried before MainMenu2DScript; if neither
				// exists, no message is shown.
				if(MainMenuScript.mInstance != null)
				{
                    UIMsgBox.instance.ShowErrorCodeMessage(MainMenuScript.mInstance, mReceiveErrorCode, (byte)MsgBoxType.DOWNLOAD_APP);
				}
				else if(MainMenu2DScript.mInstance != null)
				{
                    UIMsgBox.instance.ShowErrorCodeMessage(MainMenu2DScript.mInstance, mReceiveErrorCode, (byte)MsgBoxType.DOWNLOAD_APP);
				}
			}
		}
		else
		{
			if(mIsFromOption == true)
			{
				if(OptionMainPageScript.mInstance != null)
				{
                    UIMsgBox.instance.ShowErrorCodeMessage(OptionMainPageScript.mInstance, mReceiveErrorCode, 17);
				}
			}
			else
			{
				if(MainMenuScript.mInstance != null)
				{
					UIMsgBox.instance.ShowErrorCodeMessage(MainMenuScript.mInstance, mReceiveErrorCode, 17);
				}
				else if(MainMenu2DScript.mInstance != null)
				{
					UIMsgBox.instance.ShowErrorCodeMessage(MainMenu2DScript.mInstance, mReceiveErrorCode, 17);
				}
			}	
		}
	}
	
	/// <summary>
	/// Timeout and response error show the same text and differ only in the event id passed.
	/// </summary>
	public override void OnTimeOut()
	{
		if(mIsFromOption == true)
		{
			if(OptionMainPageScript.mInstance != null)
			{
                UIMsgBox.instance.ShowMessage(OptionMainPageScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), UIMsg.UIMsgType.OK, 18);
			}
		}
		else
		{
			if(MainMenuScript.mInstance != null)
			{
				UIMsgBox.instance.ShowMessage(MainMenuScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), UIMsg.UIMsgType.OK, 18);
			}
			else if(MainMenu2DScript.mInstance != null)
			{
				UIMsgBox.instance.ShowMessage(MainMenu2DScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), UIMsg.UIMsgType.OK, 18);
			}
		}
	}
	
	public override void OnResponseError()
	{
		if(mIsFromOption == true)
		{
			if(OptionMainPageScript.mInstance != null)
			{
                UIMsgBox.instance.ShowMessage(OptionMainPageScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), UIMsg.UIMsgType.OK, 17);
			}
		}
		else
		{
			if(MainMenuScript.mInstance != null)
			{
				UIMsgBox.instance.ShowMessage(MainMenuScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), UIMsg.UIMsgType.OK, 17);
			}
			else if(MainMenu2DScript.mInstance != null)
			{
				UIMsgBox.instance.ShowMessage(MainMenu2DScript.mInstance, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), UIMsg.UIMsgType.OK, 17);
			}
		}
	}
}
