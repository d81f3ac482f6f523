/*
 * Accepts a pending friend request through an HTTP GET to the friend server, signed over the user
 * ID followed by the friend ID. On success the reply carries the new friend's full profile.
 * ProcessLogic adds that friend to UserState, removes the matching pending request, closes the
 * message box and refreshes FriendUI if it is open.
 */
using UnityEngine;

public class SwFriendAcceptRequest : SwFriendRequest
{
	private int mSendFriendId;
	private OnlineFriendResponseData mReceiveFriendData;

	public SwFriendAcceptRequest(int friendId)
	{
		mSendFriendId = friendId;
		mSign = Hash(mSendUserId.ToString() + mSendFriendId.ToString());
	}

	protected override string GetUrl()
	{
		return "http://" + mFriendServerAddress + "/Sw2/SwFriendAccept?userId=" + mSendUserId + 
			"&friendId=" + mSendFriendId + "&test=" + mSign;
	}

	protected override void ReadData(BytesBuffer bb)
	{
		mReceiveErrorCode = bb.ReadInt();

		// Profile data follows only on success; on any other code mReceiveFriendData stays null
		// and ProcessLogic shows the error instead.
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			mReceiveFriendData = new OnlineFriendResponseData();
			mReceiveFriendData.ReadData(bb);
		}
	}

	public override void ProcessLogic()
	{
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			OnlineFriend receiveFriend = new OnlineFriend(mReceiveFriendData);
			GameApp.GetInstance().GetUserState().AddFriend(receiveFriend);
			GameApp.GetInstance().GetUserState().RemoveRequestByUserId(receiveFriend.GetUserId());

			if(FriendUI.mInstance != null)
			{
				UIMsgBox.instance.CloseMessage();
				FriendUI.mInstance.RefreshPage();
			}
		}
		else
		{
			UIMsgBox.instance.ShowErrorCodeMessage(mReceiveErrorCode);
		}
	}

	public override void OnTimeOut()
	{
		base.OnTimeOut ();

		// Timeouts and response errors both show the same localized confirm message after the base
		// handling.
		UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"));
	}

	public override void OnResponseError()
	{
		base.OnResponseError ();
		
		UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"));
	}
}
