using UnityEngine;

// The older main menu; the game now opens MainMenu2DScript, so no scene holds this one.
public class MainMenuScript : MonoBehaviour, UIMsgListener
{
	public static MainMenuScript mInstance;

	public bool bIsRegist;

	void Awake()
	{
		mInstance = this;
	}

	public void ConnectToGameServer(string ip, int port, int userId, string date, EUserType userType, bool isRegist)
	{
	}

	public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
	{
	}
}
