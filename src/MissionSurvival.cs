/*
 * Succeeds once the configured survival time has elapsed since LevelStart, and calls TriggerAction
 * along the way at eighth-of-time thresholds scaled by mActionCounter.
 */
using UnityEngine;

public class MissionSurvival : Mission
{
	private int mSurvivalTime;
	private float mStartTime;

	public MissionSurvival()
	{
	}

	// Load Config
	public override void LoadConfig(int i)
	{
		base.LoadConfig(i);
		
		GameDataTable lTable = GetDataTable();
		
		for (int lRow = 0; lRow < lTable.Count; lRow++)
		{
			int lId = lTable.GetInt(lRow, 0);
			if (lId == ID)
			{
				mSurvivalTime = lTable.GetInt(lRow, 1);
				// The survival time is also stored in TimeLimitation, which is shared with the
				// base Mission.
				TimeLimitation = mSurvivalTime;
				
				break;
			}
		}
	}

	// Level Start
	public override void LevelStart()
	{
		base.LevelStart();
		
		mProcess = EMissionProcess.NORMAL;
		mStartTime = Time.time;
	}
	
	// Check If Complete, every frame
	public override EMissionProcess CheckIfComplete()
	{
		if (EMissionProcess.NORMAL == mProcess)
		{
			if (Time.time - mStartTime > mSurvivalTime)
			{
				mProcess = EMissionProcess.SUCCESS;
			}
			else if (Time.time - mStartTime > mActionCounter * mSurvivalTime / 8)
			{
				TriggerAction();
			}
		}
		
		return mProcess;
	}
	
	public override float GetProgressPercentage()
	{
		// Fraction of the survival time elapsed; for example, 30 of 60 seconds gives 0.5.
		return (Time.time - mStartTime) / mSurvivalTime;
	}

}
