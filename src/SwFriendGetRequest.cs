/*
 * Fetches the friend list and the pending requests. The URL carries the nickname and login time in
 * Base64, and the signature covers the user ID followed by the login time. ReadData decodes two
 * byte-counted lists. ProcessLogic replaces both collections in UserState and then asks the lobby,
 * if present, to recheck its friend notification.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwFriendGetRequest : SwFriendRequest
{
	private string mSendLoginTime;
	private List<OnlineFriendResponseData> mReceiveFriendList = new List<OnlineFriendResponseData>();
	private List<OnlineFriendResponseData> mReceiveRequestList = new List<OnlineFriendResponseData>();

	public SwFriendGetRequest(string loginTime)
	{
		mSendLoginTime = loginTime;
		mSign = Hash(mSendUserId.ToString() + mSendLoginTime);
	}
	
	protected override string GetUrl()
	{
		return "http://" + mFriendServerAddress + "/Sw2/SwFriendGet?userId=" + mSendUserId + 
			"&userName=" + ToBase64String(GameApp.GetInstance().GetUserState().GetOnlineNickname()) +
			"&loginTime=" + ToBase64String(mSendLoginTime) + "&test=" + mSign;
	}
	
	protected override void ReadData(BytesBuffer bb)
	{
		mReceiveErrorCode = bb.ReadInt();

		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			mReceiveFriendList = new List<OnlineFriendResponseData>();
			// Each count is one byte, so one reply holds at most 255 friends and 255 requests.
			byte friendNum = bb.ReadByte();
			for(byte i = 0; i < friendNum; i++)
			{
				OnlineFriendResponseData responseData = new OnlineFriendResponseData();
				responseData.ReadData(bb);
				mReceiveFriendList.Add(responseData);
			}
			
			mReceiveRequestList = new List<OnlineFriendResponseData>();
			byte requestNum = bb.ReadByte();
			for(byte j = 0; j < requestNum; j++)
			{
				OnlineFriendResponseData responseData = new OnlineFriendResponseData();
				// Request entries carry only the profile header, so ReadRequestData is used
				// instead of ReadData.
				responseData.ReadRequestData(bb);
				mReceiveRequestList.Add(responseData);
			}
		}
	}

	public override void ProcessLogic()
	{
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			Dictionary<int, OnlineFriend> friendDic = new Dictionary<int, OnlineFriend>();
			foreach(OnlineFriendResponseData responseData in mReceiveFriendList)
			{
				OnlineFriend friend = new OnlineFriend(responseData);
				// Dictionary.Add throws if the reply contains the same user ID twice.
				friendDic.Add(friend.GetUserId(), friend);
			}
			// The whole dictionary is replaced rather than merged; FriendUI's remain-count check
			// later drops entries for friends who are gone.
			GameApp.GetInstance().GetUserState().SetFriendDictionary(friendDic);

			List<OnlineFriend> requestList = new List<OnlineFriend>();
			foreach(OnlineFriendResponseData responseData in mReceiveRequestList)
			{
				OnlineFriend request = new OnlineFriend(responseData);
				requestList.Add(request);
			}
			GameApp.GetInstance().GetUserState().SetRequestList(requestList);

			if(LobbyScript.mInstance != null)
			{
				LobbyScript.mInstance.CheckFriendNotify();
			}
		}
	}
}
