/*
 * Account page that sends its requests through the WWW manager. The three buttons share one click
 * handler, which picks a request by the button clicked. Each Register_Check method sends one field
 * to be checked, and the matching Result method turns the returned code into that field's label.
 * Refresh shows the register page only while the user state says the player is not registered
 * online.
 */
using UnityEngine;

public class LoginPageScript : MonoBehaviour, UIMsgListener
{
	public static LoginPageScript mInstance;

	public static bool mTurnToRegister;
	public static bool mTurnToLogin;
	public static bool mTurnToAccount;

	public GameObject RegisterPage;
	public UIInput Input_RegisterNickName;
	public UIInput Input_RegisterPassword;
	public UIInput Input_RegisterEmail;
	public UILabel Register_NickNameResult;
	public UILabel Register_PasswordResult;
	public UILabel Register_EmailResult;
	public GameObject RegisterBtn;

	public UIInput Input_LoginEmail;
	public UIInput Input_LoginPassword;
	public GameObject LoginBtn;
	public GameObject ForgetPasswordBtn;

	void Awake()
	{
		mInstance = this;
	}

	void Start()
	{
		UIEventListener.Get(RegisterBtn).onClick += OnButtonClick;
		UIEventListener.Get(LoginBtn).onClick += OnButtonClick;
		UIEventListener.Get(ForgetPasswordBtn).onClick += OnButtonClick;
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	public void Refresh()
	{
		RegisterPage.SetActive(!GameApp.GetInstance().GetUserState().GetOnlineRegisted());
	}

	public void FetchFacebookPhoto()
	{
		SocialManager.GetInstance().LoadSocialData(SocialManager.GetInstance().LocalSocialPlayer);
	}

	private void OnButtonClick(GameObject go)
	{
		AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
		WWWRequest request;
		if (go == RegisterBtn)
		{
			request = new SwAccountRegistRequest(Input_RegisterEmail.value, Input_RegisterNickName.value, Input_RegisterPassword.value);
		}
		else if (go == LoginBtn)
		{
			// The email and password are stored in the user state rather than passed to the login
			// request.
			GameApp.GetInstance().GetUserState().SetOnlineEmail(Input_LoginEmail.value);
			GameApp.GetInstance().GetUserState().SetOnlinePassword(Input_LoginPassword.value);
			request = new SwAccountLoginRequest(false);
		}
		else
		{
			// Any other clicked object, which here is ForgetPasswordBtn, sends the password change
			// request.
			request = new SwModifyPasswordRequest();
		}
		GameApp.GetInstance().GetWWWManager().SendRequest(request);
	}

	public void Register_CheckNickName()
	{
		GameApp.GetInstance().GetWWWManager().SendRequest(new SwAccountNameCheckRequest(Input_RegisterNickName.value));
	}

	public void Register_CheckPassword()
	{
		GameApp.GetInstance().GetWWWManager().SendRequest(new SwAccountPasswordCheckRequest(Input_RegisterPassword.value));
	}

	public void Register_CheckEmail()
	{
		GameApp.GetInstance().GetWWWManager().SendRequest(new SwAccountEmailCheckRequest(Input_RegisterEmail.value));
	}

	public void Register_CheckNickNameResult(int code)
	{
		// Only the nickname check has a success message; a null key leaves the other labels empty,
		// though still green.
		ShowResult(Register_NickNameResult, code, "LOC_MESSEGE_16", SwErrorCode.ACCOUNT_NAME_EXIST, SwErrorCode.ACCOUNT_NAME_INVALID);
	}

	public void Register_CheckPasswordResult(int code)
	{
		ShowResult(Register_PasswordResult, code, null, SwErrorCode.ACCOUNT_PASSWORD_INVALID);
	}

	public void Register_CheckEmailResult(int code)
	{
		ShowResult(Register_EmailResult, code, null, SwErrorCode.ACCOUNT_EMAIL_EXIST, SwErrorCode.ACCOUNT_EMAIL_INVALID);
	}

	// As EditNamePageScript: success and the field's own codes show their message; another field's code leaves the label.
	private void ShowResult(UILabel result, int code, string successKey, params int[] fieldCodes)
	{
		if (code == SwErrorCode.SUCCESS)
		{
			result.text = successKey == null ? string.Empty : LocalizationManager.GetInstance().GetString(successKey);
			result.color = Color.green;
		}
		else if (System.Array.IndexOf(fieldCodes, code) >= 0)
		{
			// The key is built from the code, so code 5 reads "LOC_ERROR_CODE_5".
			result.text = LocalizationManager.GetInstance().GetString("LOC_ERROR_CODE_" + code);
			result.color = Color.red;
		}
	}

	public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
	{
		// Any button on any message only closes the box.
		UIMsgBox.instance.CloseMessage();
	}
}
