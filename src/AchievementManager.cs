using System.Collections.Generic;
using UnityEngine;

public class AchievementManager
{
	private bool mRegisterAchieved;
	private List<int> mPickupIDList = new List<int>();
	private bool m5PerkAchieved;

	public void LateInit()
	{
		// Reading the flag at start means an account registered beforehand never logs the
		// achievement again.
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

	public void CheckAchievement_5Perk(int equippedPerkCount)
	{
		// This logs once per manager; later counts of five or more do nothing.
		if (!m5PerkAchieved && equippedPerkCount >= 5)
		{
			m5PerkAchieved = true;
			Debug.Log("[Achievement] Equip 5 perks");
		}
	}
}
