/// <summary>
/// Read-only view of a friend's response data: user id, name and max count.
/// </summary>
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

	public string GetName()
	{
		return mData.mName;
	}

	public int GetMaxCount()
	{
		return mData.mMaxCount;
	}
}
