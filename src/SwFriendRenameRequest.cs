/*
 * Sends the current online nickname, Base64-encoded, to the friend server. The signature covers
 * only the user ID, and ProcessLogic does nothing with the error code it reads.
 */
using UnityEngine;

public class SwFriendRenameRequest : SwFriendRequest
{
	public SwFriendRenameRequest()
	{
		mSign = Hash(mSendUserId.ToString());
	}

	protected override string GetUrl()
	{
		return "http://" + mFriendServerAddress + "/Sw2/SwFriendRename?userId=" + mSendUserId +
			"&userName=" + ToBase64String(GameApp.GetInstance().GetUserState().GetOnlineNickname()) +
			"&test=" + mSign;
	}

	protected override void ReadData(BytesBuffer bb)
	{
		mReceiveErrorCode = bb.ReadInt();
	}

	public override void ProcessLogic()
	{
	}
}
