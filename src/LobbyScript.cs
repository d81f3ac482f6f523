using UnityEngine;

// The online lobby screen; its scene comes with the multiplayer menu.
public class LobbyScript : MonoBehaviour, UIMsgListener
{
	public static LobbyScript mInstance;

	// The lobby plays VS in the mode of the server type the login got.
	void Awake()
	{
		mInstance = this;
		GameApp.GetInstance().GetGameMode().TypeOfNetwork = NetworkType.VS;
		GameApp.GetInstance().GetGameMode().ModePlay = (Mode)Lobby.GetInstance().CurrentServerType;
	}

	public void CheckFriendNotify()
	{
	}

	public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
	{
	}
}
