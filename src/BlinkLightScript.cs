/*
 * Drives the attached light's intensity in a repeating cycle. After StartDelay it ramps linearly
 * from its current value up to MaxIntensity, waits StandbyDuration, ramps down to MinIntensity,
 * waits again, and repeats. Update steps through the waiting states using mStartTime and
 * mIsBlinking, Blink does the ramping and restarts the wait timer at each end, and Fresh restarts
 * the cycle from MinIntensity.
 */
using UnityEngine;

public class BlinkLightScript : MonoBehaviour
{
	public float StartDelay;
	public float StandbyDuration = 3;
	public float BlinkDuration = 0.1f;
	public float MinIntensity;
	public float MaxIntensity = 8;

	private bool mStartDelayFinished;
	private float mStartTime;
	private bool mIsBlinking;
	private float mDeltaIntensity;
	private bool mForward;

	void Start ()
	{
		mStartTime = Time.time;
		mIsBlinking = false;
		mStartDelayFinished = false;
		// Rate in intensity per second, so that a full ramp between the limits takes
		// BlinkDuration; for example, 0 to 8 over 0.1 s gives 80 per second.
		mDeltaIntensity = (MaxIntensity - MinIntensity) / BlinkDuration;
		mForward = true;
	}

	void Update ()
	{
        if(light == null)
        {
            return;
        }

		if (mStartDelayFinished)
		{
			if (!mIsBlinking)
			{
				// With StandbyDuration zero or negative, mIsBlinking stays false after the first
				// ramp, so the light holds its last limit.
				if (StandbyDuration > 0 && Time.time - mStartTime >= StandbyDuration)
				{
					mIsBlinking = true;
				}
			}
			else
			{
				Blink ();
			}
		}
		else
		{
			if (Time.time - mStartTime >= StartDelay)
			{
				mStartDelayFinished = true;
				mStartTime = Time.time;
				mIsBlinking = true;
			}
		}
		
	}

	public void Fresh()
	{
		Start();
		light.intensity = MinIntensity;
	}

	void Blink ()
	{
		if (mForward)
		{
			light.intensity += mDeltaIntensity * Time.deltaTime;
			if (light.intensity >= MaxIntensity)
			{
				light.intensity = MaxIntensity;
				mForward = false;
				mIsBlinking = false;
				mStartTime = Time.time;
			}
		}
		else
		{
			light.intensity -= mDeltaIntensity * Time.deltaTime;
			if (light.intensity <= MinIntensity)
			{
				light.intensity = MinIntensity;
				mForward = true;
				mIsBlinking = false;
				mStartTime = Time.time;
			}
		}
	}
}
