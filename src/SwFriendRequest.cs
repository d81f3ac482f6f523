/*
 * Base for friend-server HTTP requests: it captures the server as host:port and the online user ID
 * for subclass URLs and signatures.
 */
using UnityEngine;

public class SwFriendRequest : WWWRequest
{
	protected string mFriendServerAddress;
	protected int mSendUserId;

    public SwFriendRequest()
	{
		mFriendServerAddress = GameApp.GetInstance().GetUserState().GetServerAddress() + ":" +
                                GameApp.GetInstance().GetUserState().GetFriendServerPort();
		// Base constructors run first, so subclass constructors can already hash mSendUserId.
		mSendUserId = GameApp.GetInstance().GetUserState().GetOnlineUserId();
	}

    public override void OnTimeOut()
    {
        base.OnTimeOut();
    }

    public override void OnResponseError()
    {
        base.OnResponseError();
    }
}
