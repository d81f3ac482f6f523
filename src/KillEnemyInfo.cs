/*
 * Kill tally for one enemy type: every kill adds to mKillCount, elite kills also add to
 * mKillEliteCount, and Reset zeroes both.
 */
using UnityEngine;

public class KillEnemyInfo
{
	public EnemyType mEnemyType;
	public int mKillCount;
	public int mKillEliteCount;


	public KillEnemyInfo(EnemyType type)
	{
		mEnemyType = type;
		Reset();
	}

	public void AddKill(bool isElite)
	{
		mKillCount++;
		if(isElite == true)
		{
			mKillEliteCount++;
		}
	}
	
	public void Reset()
	{
		mKillCount = 0;
		mKillEliteCount = 0;
	}
}
