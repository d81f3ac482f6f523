using UnityEngine;

/// <summary>
/// Evaluates a condition on the local player's stats, chosen by a configured type, a target amount
/// and two flags. mNeedLarger sets the direction of the comparison, at least versus at most the
/// target. mNeedAlways marks conditions that must hold all level; these are checked every frame and
/// can only cause FAIL. Other types are checked while fighting and may succeed or fail early, and
/// once MissionManager reports the main mission finished, the final checks can set SUCCESS.
/// LevelStart must run first so that the state is NORMAL and TIME missions have a start time.
/// </summary>
public class MissionPlayerStatus : Mission
{
	private MissionPlayerStatusType mType;
	private int mTargetAmount;
	private bool mNeedLarger;
	private bool mNeedAlways;
	
	private Vector3 mLastPosition;
	private float mTotalMoveDistance;
	
	private float mStartTime;
	
	public MissionPlayerStatus()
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
				string lTypeString = lTable.GetString(lRow, 1);
				// Unknown or wrongly cased names fall back to NO_MISSION, which none of the checks
				// below handle, so such a mission stays NORMAL in CheckIfComplete.
				mType = MissionPlayerStatusType.NO_MISSION;
				if (System.Enum.IsDefined(typeof(MissionPlayerStatusType), lTypeString))
				{
					mType = (MissionPlayerStatusType)System.Enum.Parse(typeof(MissionPlayerStatusType), lTypeString, true);
				}
				else
				{
					Debug.LogError("Invalid Player Status Type: " + lTypeString);
				}
				
				// The target is compared as a percentage for HP and PRECISION, and directly
				// against elapsed seconds for TIME.
				mTargetAmount = lTable.GetInt(lRow, 2);
				mNeedLarger = lTable.GetBoolean(lRow, 3);
				mNeedAlways = lTable.GetBoolean(lRow, 4);
				
				break;
			}
		}
	}

	// Level Start
	public override void LevelStart()
	{
		base.LevelStart();
		
		mProcess = EMissionProcess.NORMAL;
		
		if (mType == MissionPlayerStatusType.MOVE_DISTANCE)
		{
			GameWorld lGameWorld = GameApp.GetInstance().GetGameWorld();
			if (lGameWorld != null)
			{
				Player lLocalPlayer = lGameWorld.GetLocalPlayer();
				if (lLocalPlayer != null)
				{
					mLastPosition = lLocalPlayer.GetTransform().position;
				}
			}
			
			mTotalMoveDistance = 0;
		}
		else if (mType == MissionPlayerStatusType.TIME)
		{
			// TIME missions measure elapsed seconds from this moment.
			mStartTime = Time.time;
		}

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
					if (mType == MissionPlayerStatusType.MOVE_DISTANCE)
					{
						// Cached here so that GetProgressPercentage, which does not query the
						// player, reports the latest distance.
						mTotalMoveDistance = lLocalPlayer.GetTotalMoveDistance();
					}
					
					if (mNeedAlways)
					{
						if (mType == MissionPlayerStatusType.HP)
						{
							// The HP ratio is compared with target/100: with a target of 50, Hp 40
							// of MaxHp 100 gives 0.4 < 0.5 and fails.
							if (mNeedLarger && ((float)lLocalPlayer.Hp / (float)lLocalPlayer.MaxHp) < (mTargetAmount / 100.0f))
							{
								mProcess = EMissionProcess.FAIL;
							}
						}
						else if (mType == MissionPlayerStatusType.PRECISION)
						{
							// Skipped until the first attack, which also prevents a division by
							// zero attacks.
							if (lLocalPlayer.GetAttackCount() > 0)
							{
								if (mNeedLarger)
								{
									// Hit rate as a percentage: 30 hits of 40 attacks is 75, so a
									// target of 80 fails.
									if (lLocalPlayer.GetHitEnemyCount() * 100.0f / lLocalPlayer.GetAttackCount() < mTargetAmount)
									{
										mProcess = EMissionProcess.FAIL;
									}
								}
								else 
								{
									if (lLocalPlayer.GetHitEnemyCount() * 100.0f / lLocalPlayer.GetAttackCount() > mTargetAmount)
									{
										mProcess = EMissionProcess.FAIL;
									}
								}
							}
						}
						else if (mType == MissionPlayerStatusType.PROTECTED_ITEM_HP)
						{
							if (mNeedLarger && MissionManager.GetInstance().ProtectedItemHpPercentage < mTargetAmount)
							{
								mProcess = EMissionProcess.FAIL;
							}
						}
					}
					else //during killing enemy!!!
					{
						// With mNeedLarger these succeed as soon as the target is reached; without
						// it they fail as soon as it is exceeded, and their success waits for the
						// main mission's end below.
						if (mType == MissionPlayerStatusType.COMBO)
						{
							if (mNeedLarger)
							{
								if (lLocalPlayer.GetMaxCombo() >= mTargetAmount)
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
							else
							{
								if (lLocalPlayer.GetMaxCombo() > mTargetAmount)
								{
									mProcess = EMissionProcess.FAIL;
								}
							}
						}
						else if (mType == MissionPlayerStatusType.MOVE_DISTANCE)
						{
							if (mNeedLarger)
							{
								if (lLocalPlayer.GetTotalMoveDistance() >= mTargetAmount)
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
							else
							{
								if (lLocalPlayer.GetTotalMoveDistance() > mTargetAmount)
								{
									mProcess = EMissionProcess.FAIL;
								}
							}
						}
						else if (mType == MissionPlayerStatusType.TIME)
						{
							// Only the at-most case is checked early; an at-least TIME target is
							// decided after the main mission finishes.
							if (!mNeedLarger && (Time.time - mStartTime) > mTargetAmount)
							{
								mProcess = EMissionProcess.FAIL;
							}
						}
						else if (mType == MissionPlayerStatusType.DAMAGE_TO_BOSS)
						{
							if (mNeedLarger && MissionManager.GetInstance().DamageToSpecialEnemy >= mTargetAmount)
							{
								mProcess = EMissionProcess.SUCCESS;
							}
						}
					}
					
					// End-of-level checks only ever set SUCCESS, and they run in any call where
					// MainMissionFinished is true, after the checks above.
					if (MissionManager.GetInstance().MainMissionFinished)
					{
						if (mType == MissionPlayerStatusType.HP)
						{
							if (mNeedLarger)
							{
								if (((float)lLocalPlayer.Hp / (float)lLocalPlayer.MaxHp) >= (mTargetAmount / 100.0f))
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
							else
							{
								if (((float)lLocalPlayer.Hp / (float)lLocalPlayer.MaxHp) <= (mTargetAmount / 100.0f))
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
						}
						else if (mType == MissionPlayerStatusType.COMBO)
						{
							if (!mNeedLarger)
							{
								if (lLocalPlayer.GetMaxCombo() <= mTargetAmount)
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
						}
						else if (mType == MissionPlayerStatusType.MOVE_DISTANCE)
						{
							if (!mNeedLarger)
							{
								if (lLocalPlayer.GetTotalMoveDistance() <= mTargetAmount)
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
						}
						
						// The same zero-attack guard applies, so a mission with no attacks never
						// succeeds here.
						if (mType == MissionPlayerStatusType.PRECISION)
						{
							if (lLocalPlayer.GetAttackCount() > 0)
							{
								if (mNeedLarger)
								{
									if (lLocalPlayer.GetHitEnemyCount() * 100.0f / lLocalPlayer.GetAttackCount() >= mTargetAmount)
									{
										mProcess = EMissionProcess.SUCCESS;
									}
								}
								else
								{
									if (lLocalPlayer.GetHitEnemyCount() * 100.0f / lLocalPlayer.GetAttackCount() <= mTargetAmount)
									{
										mProcess = EMissionProcess.SUCCESS;
									}
								}
							}
						}
						else if (mType == MissionPlayerStatusType.TIME)
						{
							if (mNeedLarger)
							{
								if ((Time.time - mStartTime) >= mTargetAmount)
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
							else
							{
								if ((Time.time - mStartTime) <= mTargetAmount)
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
						}
						else if (mType == MissionPlayerStatusType.PROTECTED_ITEM_HP)
						{
							if (mNeedLarger)
							{
								if (MissionManager.GetInstance().ProtectedItemHpPercentage >= mTargetAmount)
								{
									mProcess = EMissionProcess.SUCCESS;
								}
							}
						}
					}
				}

			}
		}
		
		return mProcess;
	}
	
	public override float GetProgressPercentage()
	{
		// Only distance and boss damage report progress, and every other type shows 0. Distance
		// reflects the value cached by the last CheckIfComplete.
		if (mType == MissionPlayerStatusType.MOVE_DISTANCE)
		{
			return (mTotalMoveDistance / mTargetAmount);
		}
		else if (mType == MissionPlayerStatusType.DAMAGE_TO_BOSS)
		{
			return ((float)MissionManager.GetInstance().DamageToSpecialEnemy / (float)mTargetAmount);
		}
		else
			return 0.0f;
	}

}
