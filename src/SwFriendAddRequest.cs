/*
 * Sends a signed add-friend call for the given friend ID. The reply holds only an error code, and
 * any code other than success is shown in a message box.
 */
using UnityEngine;

public class SwFriendAddRequest : SwFriendRequest
{
	private int mSendFriendId;
	
	public SwFriendAddRequest(int friendId)
	{
		mSendFriendId = friendId;
		mSign = Hash(mSendUserId.ToString() + mSendFriendId.ToString());
	}
	
	protected override string GetUrl()
	{
		return "http://" + mFriendServerAddress + "/Sw2/SwFriendAdd?userId=" + mSendUserId + 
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
