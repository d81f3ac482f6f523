/*
 * Init starts both the clock and the pump and clears the send count; before Init, NetworkTime
 * counts from app start. Loop can be called as often as wanted. It sends only once mPeriod seconds
 * of real time have passed since the last send, and it stops for good after mMaxLoopTimes sends.
 */
using UnityEngine;

// The network clock (milliseconds since Init) and a pump that asks the game server to synchronize the room time once each period.
public class TimeManager
{
	private static TimeManager mInstance = new TimeManager();

	private float mStartTime;
	private float mLastLoopTime;
	private float mPeriod = 1f;
	/// <summary>
	/// -1 means no limit; 0 means Loop never sends.
	/// </summary>
	private int mMaxLoopTimes = -1;
	private int mLoopTimes;

	public static TimeManager GetInstance()
	{
		return mInstance;
	}

	public void Init()
	{
		mStartTime = Time.realtimeSinceStartup;
		mLastLoopTime = mStartTime;
		mLoopTimes = 0;
	}

	public void setMaxLoopTimes(int maxLoopTimes)
	{
		mMaxLoopTimes = maxLoopTimes;
	}

	public void setPeriod(float period)
	{
		mPeriod = period;
	}

	public int NetworkTime
	{
		get { return (int)((Time.realtimeSinceStartup - mStartTime) * 1000f); }
	}

	public void Loop()
	{
		if (mMaxLoopTimes >= 0 && mLoopTimes >= mMaxLoopTimes)
		{
			return;
		}
		if (Time.realtimeSinceStartup - mLastLoopTime < mPeriod)
		{
			return;
		}
		mLastLoopTime = Time.realtimeSinceStartup;
		mLoopTimes++;
		NetworkManager networkManager = GameApp.GetInstance().GetNetworkManager();
		if (networkManager != null)
		{
			// The count is cast to a byte, so it wraps: the 256th request carries 0.
			networkManager.SendRequest(new RoomTimeSynchronizeRequest((byte)mLoopTimes));
		}
	}
}
