/*
 * Follows the same flow as the vehicle kill mission but is keyed by vehicle weapon type.
 * LevelStart publishes the type and resets MissionManager's counter, and CheckIfComplete compares
 * that counter against the target each frame.
 */
using UnityEngine;

public class MissionVehicleWeaponKillEnemy : Mission
{
	private int mTargetAmount;
	private EVehicleWeaponType mType;

	public MissionVehicleWeaponKillEnemy()
	{
	}

	// Load Config
	public override void LoadConfig(int i)
	{
		base.LoadConfig(i);
		
		GameDataTable aTable = GetDataTable();
		
		mTargetAmount = 0;
		for (int lRow=0; lRow<aTable.Count; lRow++)
		{
			int lId = aTable.GetInt(lRow, 0);
			if (lId == ID)
			{
				mTargetAmount = aTable.GetInt(lRow, 1);
				
				string lTypeString = aTable.GetString(lRow, 2);
				if (System.Enum.IsDefined(typeof(EVehicleWeaponType), lTypeString))
				{
					mType = (EVehicleWeaponType)System.Enum.Parse(typeof(EVehicleWeaponType), lTypeString, true);
				}
				else
				{
					Debug.LogError("Invalid Mission Weapon Type: " + lTypeString);
				}
				
				break;
			}
		}	

	}

	// Level Start
	public override void LevelStart()
	{
		base.LevelStart();
		
		mProcess = EMissionProcess.NORMAL;
		
		MissionManager.GetInstance().VehicleWeaponKillEnemyType = mType;
		// Because the counter is reset here, kills from before LevelStart do not count toward the
		// target.
		MissionManager.GetInstance().VehicleWeaponKillEnemyAmount = 0;
	}
	
	// Check If Complete, every frame
	public override EMissionProcess CheckIfComplete()
	{
		if (EMissionProcess.NORMAL == mProcess)
		{
			// A target of 0, which is also the value when no row matches, succeeds on the first
			// check because the counter starts at 0.
			if (MissionManager.GetInstance().VehicleWeaponKillEnemyAmount >= mTargetAmount)
			{
				mProcess = EMissionProcess.SUCCESS;
			}
		}

		return mProcess;
	}
	
	public override float GetProgressPercentage()
	{
		// For example, 5 of 20 kills gives 0.25.
		return mTargetAmount > 0 ? ((float)MissionManager.GetInstance().VehicleWeaponKillEnemyAmount / (float)mTargetAmount) : 1f;
	}
}
