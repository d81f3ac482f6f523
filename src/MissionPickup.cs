/*
 * Tracks a pickup goal for the local player. LoadConfig reads a target amount and a loot type from
 * this mission's data row, and LevelStart sets the state to NORMAL. CheckIfComplete is polled each
 * frame and switches to SUCCESS once the player's collected count reaches the target. For money,
 * the raw cash is scaled by the MONEY_BOOTH skill, and GetProgressPercentage uses the same formula
 * so that shown progress matches the completion test.
 */
using UnityEngine;

public class MissionPickup : Mission
{
	private int mTargetAmount;
	private LootType mType;
	
	public MissionPickup()
	{
	}
	
	// Load Config
	public override void LoadConfig(int i)
	{
		base.LoadConfig(i);
		
		GameDataTable lTable = GetDataTable();

		mTargetAmount = 0;
		for (int lRow = 0; lRow < lTable.Count; lRow++)
		{
			int lId = lTable.GetInt(lRow, 0);
			if (lId == ID)
			{
				mTargetAmount = lTable.GetInt(lRow, 1);

				string lTypeString = lTable.GetString(lRow, 2);
				mType = LootType.NONE;
				// IsDefined matches the exact name, so an unknown or wrongly cased string leaves
				// mType at NONE and logs an error.
				if (System.Enum.IsDefined(typeof(LootType), lTypeString))
				{
					mType = (LootType)System.Enum.Parse(typeof(LootType), lTypeString, true);

				}
				else
				{
					Debug.LogError("Invalid Pickup Type: " + lTypeString);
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
		
	}
	
	// Check If Complete, every frame
	public override EMissionProcess CheckIfComplete()
	{
		if (EMissionProcess.NORMAL == mProcess)
		{
			GameWorld lGameWorld = GameApp.GetInstance().GetGameWorld();
			if (lGameWorld != null)
			{
				Player lLocalPlayer = lGameWorld.GetLocalPlayer();
				if (lLocalPlayer != null)
				{
					if (mType == LootType.MONEY)
					{
						// Example: 200 cash with a skill value of 0.5 gives (int)(200 * 1.5) =
						// 300, and the cast drops any fraction.
						if ((int)(lLocalPlayer.GetPickupCash()*(1+lLocalPlayer.GetSkills().GetSkill(SkillsType.MONEY_BOOTH))) >= mTargetAmount)
						{
							mProcess = EMissionProcess.SUCCESS;
						}
					}
					else
					{
						if (lLocalPlayer.GetPickNum(mType) >= mTargetAmount)
						{
							mProcess = EMissionProcess.SUCCESS;
						}
					}
				}
			}
		}
		
		return mProcess;
	}
	
	public override float GetProgressPercentage()
	{
		int lCurrentNum = 0;
		
		GameWorld lGameWorld = GameApp.GetInstance().GetGameWorld();
		if (lGameWorld != null)
		{
			Player lLocalPlayer = lGameWorld.GetLocalPlayer();
			if (lLocalPlayer != null)
			{
				if (mType == LootType.MONEY)
				{
					lCurrentNum = (int)(lLocalPlayer.GetPickupCash()*(1+lLocalPlayer.GetSkills().GetSkill(SkillsType.MONEY_BOOTH)));
				}
				else
				{
					lCurrentNum = lLocalPlayer.GetPickNum(mType);
				}
			}
		}
		
		return ((float)lCurrentNum / (float)mTargetAmount);
	}
}
