using UnityEngine;

public class AchievementManager
{
	private bool mRegisterAchieved;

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
}
