/*
 * Sends a signed ignore call for the given friend ID. Only the error code is read back, and any
 * code other than success is shown in a message box.
 */
using UnityEngine;

public class SwFriendIgnoreRequest : SwFriendRequest
{
	private int mSendFriendId;

	public SwFriendIgnoreRequest(int friendId)
	{
		mSendFriendId = friendId;
		mSign = Hash(mSendUserId.ToString() + mSendFriendId.ToString());
	}
	
	protected override string GetUrl()
	{
		return "http://" + mFriendServerAddress + "/Sw2/SwFriendIgnore?userId=" + mSendUserId + 
			"&friendId=" + mSendFriendId + "&test=" + mSign;
	}

	protected override void ReadData(BytesBuffer bb)
	{
		mReceiveErrorCode = bb.ReadInt();
	}

	public override void ProcessLogic()
	{
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{

		}
		else
		{
			UIMsgBox.instance.ShowErrorCodeMessage(mReceiveErrorCode);
		}
	}
}
