using System.Collections.Generic;
using UnityEngine;

public class AchievementManager
{
	private bool mRegisterAchieved;
	private List<int> mPickupIDList = new List<int>();

	public void LateInit()
	{
		mRegisterAchieved = GameApp.GetInstance().GetUserState().GetOnlineRegisted();
	}

	public void CheckAchievement_Register()
	{
		if (!mRegisterAchieved && GameApp.GetInstance().GetUserState().GetOnlineRegisted())
		{
			mRegisterAchieved = true;
			Debug.Log("[Achievement] Register an account");
		}
	}

	public void AddPickupIDList(int id)
	{
		mPickupIDList.Add(id);
		Debug.Log("[Achievement] Kill-streak pick-ups: " + mPickupIDList.Count);
	}
}
