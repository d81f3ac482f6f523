/*
 * Tests the options menu. Most tests run the whole game through HostRun and read its screen dumps
 * or saved file, while the rest build only the option UI in a bare scene with OpenOptions and
 * click it in-process. The three Account tests cover a registered player, no network, and an
 * unregistered player with servers running.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Servers")]
public class OptionPageTests
{
	[Fact]
	public void EachPageOpensWithBackAndBackReturnsToTheMainPage()
	{
		string[] pages = { "Control", "Audio", "Credits", "Video", "Contact", "Language" };
		List<string> actions = new List<string> { "click OptionButton" };
		foreach (string page in pages)
		{
			actions.AddRange(new[] { "click " + page + "Btn", "show", "click BackBtn", "show" });
		}
		// Splitting on the dump marker leaves the text before the first dump in screens[0], then
		// two dumps per page. The opened page is at 1 + 2i and the main page after Back is at 2 +
		// 2i, so Credits (i = 2) is checked in screens[5] and screens[6].
		string[] screens = HostRun.Run(HostRun.NewHome(), actions.ToArray()).Split("--- screen ");
		for (int i = 0; i < pages.Length; i++)
		{
			string opened = screens[1 + 2 * i];
			string back = screens[2 + 2 * i];
			// Matching the two leading spaces and the newline makes each check hit a whole line of
			// the dump rather than part of a longer name.
			Assert.Contains("  " + pages[i] + "Page\n", opened);
			Assert.Contains("  BackBtn\n", opened);
			Assert.DoesNotContain("  MainPage\n", opened);
			Assert.Contains("  MainPage\n", back);
			Assert.DoesNotContain(pages[i] + "Page", back);
			Assert.DoesNotContain("BackBtn", back);
		}
	}

	[Fact]
	public void AccountOpensTheAccountPageWhenRegisteredElseOfflineShowsTheOfflineBox()
	{
		string registered = HostRun.Run(HostRun.NewHome("device-1", "mOnlineRegisted=True"), "click OptionButton", "click AccountBtn", "show", "quit");
		Assert.Contains("  AccountPage\n", HostRun.After(registered, "--- screen"));
		string offline = HostRun.After(HostRun.Run(HostRun.NewHome(), "frames 45", "click OptionButton", "click AccountBtn", "show", "quit"), "--- screen");
		Assert.Contains("Label: \"No network connection. Please check your connection and try again.\"", offline);
		Assert.DoesNotContain("AccountPage", offline);
	}

	[Fact]
	public void AccountOnlineAndUnregisteredSendsTheCheckBehindAWaitingBox()
	{
		try
		{
			ServerStandIn.StartAll();
			string output = HostRun.Run(HostRun.NewHome("device-1", "mWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL), "click OptionButton", "click AccountBtn", "show", "frames 30", "show", "quit");
			string[] screens = output.Split("--- screen ");
			// The first dump, taken right after the click, shows the waiting box; the second, 30
			// frames later, shows the register UI with the box gone.
			Assert.Contains("Label: \"Connecting...\"", screens[1]);
			Assert.Contains("/Sw2/SwAccountUdidCheck", ServerStandIn.Login.Received);
			Assert.Contains("QuickRegisterUI(Clone)", screens[2]);
			Assert.DoesNotContain("MsgUI(Clone)", screens[2]);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void CheatUnlocksEverythingSkipsTheTutorialAndSaves()
	{
		string home = HostRun.NewHome();
		HostRun.Run(home, "click OptionButton", "click CheatBtn", "quit");
		string save = File.ReadAllText(Directory.GetFiles(home, UserStateFile.FILE_NAME, SearchOption.AllDirectories)[0]);
		Assert.Contains("mAllUnlocked=True", save);
		Assert.Contains("mSkipTutorial=True", save);
	}

	[Fact]
	public void TutorialStartsTheFreeWatchTutorial()
	{
		string output = HostRun.Run(HostRun.NewHome(), "click OptionButton", "click TutorialBtn", "show", "quit");
		Assert.Contains("[Tutorial] " + TutorialTriggerType.FREE_WATCH, output);
		Assert.Contains("TutorialUI(Clone)", HostRun.After(output, "--- screen"));
	}

	[Fact]
	public void QualitySwitchesTheQualityLevelBackAndForth()
	{
		OpenOptions(true);
		int level = QualitySettings.GetQualityLevel();
		HostActions.Run("click QualitySettingBtn");
		// 1 - level flips between 0 and 1, so the test holds only when the starting level is one
		// of those two.
		Assert.Equal(1 - level, QualitySettings.GetQualityLevel());
		HostActions.Run("click QualitySettingBtn");
		Assert.Equal(level, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void EnableIapFlipsTheIapSwitch()
	{
		OpenOptions(true);
		bool enabled = Global.ENABLE_IAP;
		HostActions.Run("click EnableIap");
		// Clicking twice restores the static switch for later tests.
		Assert.Equal(!enabled, Global.ENABLE_IAP);
		HostActions.Run("click EnableIap");
		Assert.Equal(enabled, Global.ENABLE_IAP);
	}

	[Fact]
	public void FromALevelTheMenuOnlyPagesShowTheUnabledBoxAndGreyLabels()
	{
		OpenOptions(false);
		foreach (string button in new[] { "VideoBtn", "AccountBtn", "ContactBtn", "LanguageBtn" })
		{
			// With fromMenu false, the four menu-only buttons get grey labels, and each click only
			// logs the box message while the main page stays. The Audio label stays white.
			Assert.Equal((Color)new Color32(100, 100, 100, 255), GameObject.Find(button).transform.Find("Label").GetComponent<UILabel>().color);
			Assert.Contains("[MsgBox] This option is only available from the main menu.", Play.Output(() => HostActions.Run("click " + button)));
			Assert.NotNull(GameObject.Find("MainPage"));
			Assert.Null(GameObject.Find("BackBtn"));
		}
		Assert.Equal(Color.white, GameObject.Find("AudioBtn").transform.Find("Label").GetComponent<UILabel>().color);
	}

	private static void OpenOptions(bool fromMenu)
	{
		Play.NewScene();
		MainMenuScene.RegisterPrefabs();
		OptionScenes.RegisterPrefabs();
		Play.MainCamera().AddComponent<AudioManager>();
		Object.Instantiate(Resources.Load("UI/Common/MessageBox/Prefab/MsgUI"));
		// This is a static field, so it is set before the option UI is created; otherwise a value
		// left by an earlier test would carry over.
		LoginPageScript.mTurnToLogin = false;
		GameObject options = Object.Instantiate(Resources.Load("UI/Menu/OptionUI/Prefab/OptionUI")) as GameObject;
		options.GetComponent<OptionUIScript>().SetIsInMainMenu(fromMenu);
		// One frame lets the new objects start before a test clicks them.
		Play.Frames(1);
	}
}
