// The start scene (the main menu) as the first scene would hold it, and the prefabs and scenes the menu loads.
using UnityEngine;

public static class MainMenuScene
{
	public static void Build()
	{
		GameObject camera = new GameObject("Main Camera");
		// The "MainCamera" tag is the one Unity's Camera.main looks up.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		new GameObject("AdsManager").AddComponent<AdsScript>();
		// The object takes its name from AndroidIAPPluginScript.CALLBACK_OBJECT, while the
		// component on it is IAPRestoreScript.
		new GameObject(AndroidIAPPluginScript.CALLBACK_OBJECT).AddComponent<IAPRestoreScript>();

		GameObject menu = new GameObject("MainMenu");
		// The menu stays inactive until the end of Build, so all button and label fields are set
		// before it becomes active.
		menu.SetActive(false);
		MainMenu2DScript script = menu.AddComponent<MainMenu2DScript>();
		script.SingleButton = Child(menu, "SingleButton");
		script.MultiplayButton = Child(menu, "MultiplayButton");
		script.OptionButton = Child(menu, "OptionButton");
		script.GameCenterButton = Child(menu, "GameCenterButton");
		script.CreditsButton = Child(menu, "CreditsButton");
		script.OptionHighlight = Child(menu, "OptionHighlight");
		script.GameCenterHighlight = Child(menu, "GameCenterHighlight");
		script.CreditsHighlight = Child(menu, "CreditsHighlight");
		// The three highlights start inactive, so ShowObject hides them until they are turned on.
		script.OptionHighlight.SetActive(false);
		script.GameCenterHighlight.SetActive(false);
		script.CreditsHighlight.SetActive(false);
		script.VersionLabel = Child(menu, "VersionLabel").AddComponent<UILabel>();
		menu.SetActive(true);
	}

	public static void RegisterPrefabs()
	{
		UnityStandIn.RegisterPrefab("UI/Common/MessageBox/Prefab/MsgUI", MsgUI());
		UnityStandIn.RegisterPrefab("UI/Common/LoadingUI/Prefab/LoadingUI", LoadingUI());
		// AchievementUI and NewPasswordUI are registered as bare objects with no components or
		// children.
		UnityStandIn.RegisterPrefab("UI/Menu/AchievementUI/Prefab/AchievementUI", UnityStandIn.CreatePrefab("AchievementUI"));
		UnityStandIn.RegisterPrefab("UI/Menu/CompareRecord/Prefab/CompareRecordUI", CompareRecordUI());
		UnityStandIn.RegisterPrefab("UI/Menu/OptionUI/Prefab/QuickRegisterUI", QuickRegisterUI());
		UnityStandIn.RegisterPrefab("UI/Menu/OptionUI/Prefab/NewPasswordUI", UnityStandIn.CreatePrefab("NewPasswordUI"));
		UnityStandIn.RegisterPrefab("UI/Common/ApplicationPauseManager", WithScript<ApplicationPauseManager>("ApplicationPauseManager"));
		UnityStandIn.RegisterPrefab("JoyStick/VirtualMouseController", WithScript<VirtualCursorScript>("VirtualMouseController"));
		UnityStandIn.RegisterPrefab(TutorialManager.TUTORIAL_UI, TutorialUI());
		GameObject music = UnityStandIn.CreatePrefab("menu_single");
		// Resources.Load for this path runs here, before a prefab is registered under the same
		// path on the next line. Because of the "as" cast, the clip is null unless an AudioClip is
		// returned.
		music.AddComponent<AudioSource>().clip = Resources.Load(AudioName.BGM_MENU_SINGLE, typeof(AudioClip)) as AudioClip;
		UnityStandIn.RegisterPrefab(AudioName.BGM_MENU_SINGLE, music);
		// ShopAndCustomize2 is registered with a builder that creates nothing.
		UnityStandIn.RegisterScene("ShopAndCustomize2", delegate { });
	}

	private static GameObject MsgUI()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("MsgUI");
		// The label and both buttons exist before UIMsgBox is added.
		Child(prefab, "Label").AddComponent<UILabel>();
		Child(prefab, "OKButton");
		Child(prefab, "CancelButton");
		prefab.AddComponent<UIMsgBox>();
		return prefab;
	}

	// The story's page ends the story: it fades to black and goes back to the menu.
	private static GameObject TutorialUI()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("TutorialUI");
		// The story page is named by TutorialTriggerType.GAME_STORY and starts inactive.
		GameObject story = Child(prefab, TutorialTriggerType.GAME_STORY);
		story.SetActive(false);
		story.AddComponent<FadeInBlackAfterScript>();
		GameObject fade = Child(story, "Fade");
		fade.AddComponent<UISprite>();
		// The Fade child carries both the sprite and its FadeAnimationScript.
		fade.AddComponent<FadeAnimationScript>();
		return prefab;
	}

	private static GameObject LoadingUI()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("LoadingUI");
		GameObject panel = Child(prefab, "Panel");
		// The "Loading..." label sits under Panel, and that Panel is what LoadingUIScript gets.
		Child(panel, "Label").AddComponent<UILabel>().text = "Loading...";
		prefab.AddComponent<LoadingUIScript>().Panel = panel;
		return prefab;
	}

	private static GameObject CompareRecordUI()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("CompareRecordUI");
		// Only UseLocalButton is wired here.
		prefab.AddComponent<CompareRecordUI>().UseLocalButton = Child(prefab, "UseLocalButton");
		return prefab;
	}

	private static GameObject QuickRegisterUI()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("QuickRegisterUI");
		QuickRegisterScript script = prefab.AddComponent<QuickRegisterScript>();
		script.QuickRegister = Child(prefab, "QuickRegister");
		script.DetailRegister = Child(prefab, "DetailRegister");
		script.QuickPlayTitle = Child(prefab, "QuickPlayTitle").AddComponent<UILabel>();
		script.QuickPlayTips = Child(prefab, "QuickPlayTips").AddComponent<UILabel>();
		script.RegisterTitle = Child(prefab, "RegisterTitle").AddComponent<UILabel>();
		script.RegisterTips = Child(prefab, "RegisterTips").AddComponent<UILabel>();
		return prefab;
	}

	/// <summary>
	/// WithScript makes a prefab whose only addition is one component of type T.
	/// </summary>
	private static GameObject WithScript<T>(string name) where T : Component
	{
		GameObject prefab = UnityStandIn.CreatePrefab(name);
		prefab.AddComponent<T>();
		return prefab;
	}

	/// <summary>
	/// Every scene helper builds its hierarchy through this. It makes a new object and parents it
	/// by setting transform.parent.
	/// </summary>
	public static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
