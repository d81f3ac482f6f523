/*
 * Removes a friend through a signed call to the friend server. The reply holds only an error code,
 * so on success the friend is removed from UserState by the ID that was sent. FriendUI, if open,
 * then refreshes, which rebuilds the list.
 */
using UnityEngine;

public class SwFriendRemoveRequest : SwFriendRequest
{
	private int mSendFriendId;
	
	public SwFriendRemoveRequest(int friendId)
	{
		mSendFriendId = friendId;
		mSign = Hash(mSendUserId.ToString() + mSendFriendId.ToString());
	}
	
	protected override string GetUrl()
	{
		return "http://" + mFriendServerAddress + "/Sw2/SwFriendRemove?userId=" + mSendUserId + 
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
			GameApp.GetInstance().GetUserState().RemoveFriendByUserId(mSendFriendId);
			
			if(FriendUI.mInstance != null)
			{
				FriendUI.mInstance.RefreshPage();
			}
		}
		else
		{
			UIMsgBox.instance.ShowErrorCodeMessage(mReceiveErrorCode);
		}
	}

	/// <summary>
	/// Timeouts and response errors show the same localized confirm message after the base
	/// handling.
	/// </summary>
	public override void OnTimeOut()
	{
		base.OnTimeOut ();

		UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"));
	}

	public override void OnResponseError()
	{
		base.OnResponseError ();
		
		UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"));
	}
}
