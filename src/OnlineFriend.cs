public class OnlineFriend
{
	private OnlineFriendResponseData mData;

	public OnlineFriend(OnlineFriendResponseData data)
	{
		mData = data;
	}

	public int GetUserId()
	{
		return mData.mUserId;
	}

	public int GetMaxCount()
	{
		return mData.mMaxCount;
	}
}
