/*
 * Reports when an interval of game time has passed since the last Do. SetTimer backdates the last
 * time by one interval, so by default a new timer is ready at once. Pause holds Ready false until
 * Do or SetTimer runs.
 */
using UnityEngine;

public class Timer
{
	private float mInterval;
	private float mLastTime;
	private bool mPaused;

	public Timer()
	{
	}

	public Timer(float interval)
	{
		SetTimer(interval);
	}

	public Timer(float interval, bool readyAtOnce)
	{
		SetTimer(interval, readyAtOnce);
	}

	public void SetTimer(float interval)
	{
		SetTimer(interval, true);
	}

	public void SetTimer(float interval, bool readyAtOnce)
	{
		mInterval = interval;
		// For example, with interval 2 set at time 10 and readyAtOnce, the last time becomes 8 and
		// Ready is true at once; without readyAtOnce it is true only from time 12.
		mLastTime = readyAtOnce ? Time.time - interval : Time.time;
		mPaused = false;
	}

	public bool Ready()
	{
		return !mPaused && Time.time - mLastTime >= mInterval;
	}

	public void Do()
	{
		mLastTime = Time.time;
		mPaused = false;
	}

	public void Pause()
	{
		mPaused = true;
	}

	public float GetInterval()
	{
		return mInterval;
	}
}
