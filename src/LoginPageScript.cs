using UnityEngine;

public class LoginPageScript : MonoBehaviour, UIMsgListener
{
	public static LoginPageScript mInstance;

	public static bool mTurnToRegister;
	public static bool mTurnToLogin;
	public static bool mTurnToAccount;

	public GameObject RegisterPage;

	void Awake()
	{
		mInstance = this;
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

	public void Register_CheckNickNameResult(int code)
	{
		Debug.Log("[Register] nickname check: " + code);
	}

	public void Register_CheckPasswordResult(int code)
	{
		Debug.Log("[Register] password check: " + code);
	}

	public void Register_CheckEmailResult(int code)
	{
		Debug.Log("[Register] email check: " + code);
	}

	public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
	{
		UIMsgBox.instance.CloseMessage();
	}
}
