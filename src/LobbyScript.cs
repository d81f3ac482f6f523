using UnityEngine;

// The online lobby screen; its scene comes with the multiplayer menu.
public class LobbyScript : MonoBehaviour, UIMsgListener
{
	public static LobbyScript mInstance;

	void Awake()
	{
		mInstance = this;
	}

	public void CheckFriendNotify()
	{
	}

	public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
	{
	}
}
