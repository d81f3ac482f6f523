using UnityEngine;

// The result page of a won stage: it offers the loadout gun's next level; Continue lists what the stage's clear unlocked.
public class ResultPageUI : MonoBehaviour
{
	public static ResultPageUI mInstance;

	public GameObject ContinueButton;
	public WeaponUpgradePushScript UpgradePush;
	public UnlockListPageScript UnlockListPage;

	void Awake()
	{
		mInstance = this;
		UIEventListener.Get(ContinueButton).onClick += OnContinue;
	}

	void Start()
	{
		UserState user = GameApp.GetInstance().GetUserState();
		UpgradePush.Open(user.GetWeapons()[user.GetSelectedGun()]);
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	private void OnContinue(GameObject go)
	{
		UserState user = GameApp.GetInstance().GetUserState();
		UnlockListPage.OpenByStageClear(user.GetSelectedDifficultMode(), user.GetSelectedStageIndexGeneral(), user.GetSelectedSubStageIndexGeneral());
	}

	public void Exit()
	{
		GameApp.GetInstance().GetGameWorld().Leave();
	}
}
