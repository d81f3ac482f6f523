// The option UI (its account page: register, login, forgotten password) as the Unity editor's prefab would hold it, and the MultiMenu scene (profile with the rename page, the between-missions screen with its Friends button, the store, the loadout): objects named as the code names them, public fields wired.
using UnityEngine;
using static MainMenuScene;

public static class OptionScenes
{
	public static void RegisterPrefabs()
	{
		UnityStandIn.RegisterPrefab("UI/Menu/OptionUI/Prefab/OptionUI", OptionUI());
		// The MultiMenu builder is registered under UIStateManager.ONLINE_MENU_SCENE.
		UnityStandIn.RegisterScene(UIStateManager.ONLINE_MENU_SCENE, BuildMultiMenu);
	}

	private static GameObject OptionUI()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("OptionUI");
		prefab.AddComponent<OptionUIScript>();

		// Only the section buttons go under MainPage. BackBtn and every page are direct children
		// of the prefab, beside MainPage.
		GameObject root = Child(prefab, "MainPage");
		OptionMainPageScript page = root.AddComponent<OptionMainPageScript>();
		page.ControlBtn = Button(root, "ControlBtn", "Control");
		page.AudioBtn = Button(root, "AudioBtn", "Audio");
		page.VideoBtn = Button(root, "VideoBtn", "Video");
		page.AccountBtn = Button(root, "AccountBtn", "Account");
		page.CreditsBtn = Button(root, "CreditsBtn", "Credits");
		page.ContactBtn = Button(root, "ContactBtn", "Contact");
		page.LanguageBtn = Button(root, "LanguageBtn", "Language");
		page.TutorialBtn = Button(root, "TutorialBtn", "Tutorial");
		page.QualitySettingBtn = Button(root, "QualitySettingBtn", "Quality");
		page.CheatBtn = Button(root, "CheatBtn", "Cheat");
		page.EnableIap = Button(root, "EnableIap", "Enable IAP");

		page.BackBtn = Button(prefab, "BackBtn", "Back");
		// Page makes each page inactive with a Title label.
		page.ControlPage = Page(prefab, "ControlPage", "Controls");
		page.AudioPage = Page(prefab, "AudioPage", "Audio");
		page.VideoPage = Page(prefab, "VideoPage", "Video");
		page.CreditsPage = Page(prefab, "CreditsPage", "Credits");
		page.ContactPage = Page(prefab, "ContactPage", "Contact");
		page.LanguagePage = Page(prefab, "LanguagePage", "Language");
		page.AccountPage = Page(prefab, "AccountPage", "Account");
		// The account page also carries LoginPageScript and its register and login fields.
		LoginPage(page.AccountPage);

		GameObject staffRoll = Child(page.CreditsPage, "StaffRollTween");
		staffRoll.AddComponent<UILabel>().text = "Staff";
		page.StaffRollTween = staffRoll.AddComponent<TweenPosition>();
		// The staff roll tween moves from y -400 to y 400 over 20 seconds.
		page.StaffRollTween.from = new Vector3(0f, -400f, 0f);
		page.StaffRollTween.to = new Vector3(0f, 400f, 0f);
		page.StaffRollTween.duration = 20f;
		return prefab;
	}

	private static void LoginPage(GameObject account)
	{
		LoginPageScript login = account.AddComponent<LoginPageScript>();
		login.RegisterPage = Child(account, "RegisterPage");
		Child(login.RegisterPage, "Title").AddComponent<UILabel>().text = "Register";
		// Submitting this input calls Register_CheckNickName on the LoginPageScript through an
		// EventDelegate. The password and email inputs are wired the same way to their own check
		// methods.
		login.Input_RegisterNickName = Input(login.RegisterPage, "Input_RegisterNickName", login, "Register_CheckNickName");
		login.Register_NickNameResult = Child(login.RegisterPage, "Register_NickNameResult").AddComponent<UILabel>();
		login.Input_RegisterPassword = Input(login.RegisterPage, "Input_RegisterPassword", login, "Register_CheckPassword");
		login.Register_PasswordResult = Child(login.RegisterPage, "Register_PasswordResult").AddComponent<UILabel>();
		login.Input_RegisterEmail = Input(login.RegisterPage, "Input_RegisterEmail", login, "Register_CheckEmail");
		login.Register_EmailResult = Child(login.RegisterPage, "Register_EmailResult").AddComponent<UILabel>();
		login.RegisterBtn = Button(login.RegisterPage, "RegisterBtn", "Register");
		// The login inputs get a null target, so Input adds no submit handler to them.
		login.Input_LoginEmail = Input(account, "Input_LoginEmail", null, null);
		login.Input_LoginPassword = Input(account, "Input_LoginPassword", null, null);
		login.LoginBtn = Button(account, "LoginBtn", "Log in");
		login.ForgetPasswordBtn = Button(account, "ForgetPasswordBtn", "Forgot password");
	}

	private static void BuildMultiMenu()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// The AudioManager lives on the main camera object.
		camera.AddComponent<AudioManager>();
		BuildPlayerInfoUI();
		GameObject inter = new GameObject("InterMissionUI");
		// The intermission screen stays inactive while its camera and Friends button are wired.
		inter.SetActive(false);
		InterMissionScript screen = inter.AddComponent<InterMissionScript>();
		GameObject shareCamera = Child(inter, "ShareUICamera");
		shareCamera.AddComponent<Camera>();
		screen.ShareUICamera = shareCamera.AddComponent<UICamera>();
		screen.FriendButton = Button(inter, "FriendButton", "Friends");
		inter.SetActive(true);
		GameObject iap = new GameObject("IapUI");
		iap.SetActive(false);
		// MithrilPage comes from Page, so it starts inactive with the title "Mithril".
		iap.AddComponent<IapScript>().MithrilPage = Page(iap, "MithrilPage", "Mithril");
		iap.SetActive(true);
		// The loadout UI is built as part of this MultiMenu scene.
		LoadoutScenes.BuildLoadout();
		new GameObject("Lobby").AddComponent<LobbyScript>();
	}

	private static void BuildPlayerInfoUI()
	{
		GameObject ui = new GameObject("PlayerInfoUI");
		ui.SetActive(false);
		PlayerInfoUI info = ui.AddComponent<PlayerInfoUI>();
		info.AvatarFrame = Child(ui, "AvatarFrame");
		info.PlayerName = Child(info.AvatarFrame, "PlayerName").AddComponent<UILabel>();
		info.AvatarModel = Child(ui, "AvatarModel");
		// The avatar frame, which holds PlayerName, and the avatar model both start inactive.
		info.AvatarFrame.SetActive(false);
		info.AvatarModel.SetActive(false);

		GameObject edit = Child(ui, "EditNamePage");
		EditNamePageScript page = edit.AddComponent<EditNamePageScript>();
		page.OldNameLabel = Child(edit, "OldNameLabel").AddComponent<UILabel>();
		// The rename page uses the same input name and handler name as the register page, with
		// EditNamePageScript as the target.
		page.Input_RegisterNickName = Input(edit, "Input_RegisterNickName", page, "Register_CheckNickName");
		page.Register_NickNameResult = Child(edit, "Register_NickNameResult").AddComponent<UILabel>();
		page.Nickname_Description = Child(edit, "Nickname_Description").AddComponent<UILabel>();
		page.Nickname_Description.text = "Enter a new name.";
		page.ConfirmBtn = Button(edit, "ConfirmBtn", "Confirm");
		page.CancelBtn = Button(edit, "CancelBtn", "Cancel");
		ui.SetActive(true);
	}

	private static UIInput Input(GameObject parent, string name, MonoBehaviour target, string onSubmit)
	{
		UIInput input = Child(parent, name).AddComponent<UIInput>();
		if (target != null)
		{
			// A handler is added only when a target is given, and it calls the method named by
			// onSubmit on that target.
			input.onSubmit.Add(new EventDelegate(target, onSubmit));
		}
		return input;
	}

	public static GameObject Button(GameObject parent, string name, string text)
	{
		// A Button is a plain object with a Label child. It has no Collider or Renderer, so
		// ShowObject prints no position for it.
		GameObject button = Child(parent, name);
		Child(button, "Label").AddComponent<UILabel>().text = text;
		return button;
	}

	private static GameObject Page(GameObject parent, string name, string title)
	{
		GameObject page = Child(parent, name);
		Child(page, "Title").AddComponent<UILabel>().text = title;
		// Pages made here are hidden until activated, and ShowObject skips them meanwhile.
		page.SetActive(false);
		return page;
	}
}
