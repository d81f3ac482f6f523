/*
 * Checks the start menu by running the host as a separate process and reading what it prints.
 * Output is split on the screen marker, so index 0 holds what came before the first show. Most
 * tests start no servers, so the register check fails. The last two tests run the menu's effect
 * pools in this process, and StartMenu writes a save with the register tutorial marked as watched.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[Collection("Servers")]
public class MainMenuTests
{
	[Fact]
	public void TheMenuStartsWithItsVersionWritesTheSaveAndSurvivesTheFailedRegisterCheck()
	{
		string home = HostRun.NewHome();
		string output = HostRun.Run(home, "frames 30", "show", "quit");
		Assert.Contains("VersionLabel: \"Version 1.23\"", output);
		Assert.Contains("The current language is ENGLISH", output);
		Assert.NotEmpty(Directory.GetFiles(home, "userstate.txt", SearchOption.AllDirectories));
		// With no server running, the udid check must fail exactly once and leave its box showing.
		Assert.Single(Regex.Matches(output, "SwAccountUdidCheckRequest failed"));
		Assert.Contains("Label: \"Cannot connect to the server. Please try again later.\"", HostRun.After(output, "--- screen"));
		Assert.DoesNotContain("Error:", output);
	}

	[Fact]
	public void AFirstRunTakesTheDeviceLanguageAndLaterRunsKeepTheSavedOne()
	{
		string home = HostRun.NewHome();
		// The host process inherits LC_ALL from this process, and the old value is put back in
		// finally so other runs are not affected.
		string device = Environment.GetEnvironmentVariable("LC_ALL");
		Environment.SetEnvironmentVariable("LC_ALL", "fr_FR.UTF-8");
		try
		{
			Assert.Contains("The current language is FRENCH", HostRun.Run(home, "frames 1", "quit"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("LC_ALL", device);
		}
		// The second run does not override LC_ALL, and Escape then OK saves and quits, so the
		// saved language must still be French.
		HostRun.Run(home, "frames 45", "key Escape", "click OKButton");
		Assert.Contains("mUserLanguage=FRENCH", File.ReadAllText(Directory.GetFiles(home, UserStateFile.FILE_NAME, SearchOption.AllDirectories)[0]));
	}

	[Fact]
	public void CampaignPlaysTheStoryTutorialFirstThenLoadsTheShopAfterItsDelay()
	{
		// The first click plays the story tutorial and the menu stays in place for at least 20
		// frames after the second click; the shop appears by 40 frames.
		string[] screens = Screens(HostRun.Run(HostRun.NewHome(), "click SingleButton", "frames 40", "show", "click SingleButton", "frames 20", "show", "frames 20", "show", "quit"));
		Assert.Contains("[Tutorial] " + TutorialTriggerType.GAME_STORY, screens[0]);
		Assert.StartsWith("(StartMenu)", screens[1]);
		Assert.StartsWith("(StartMenu)", screens[2]);
		Assert.StartsWith("(ShopAndCustomize2)", screens[3]);
	}

	[Fact]
	public void CreditsShowsTheTipsBoxThenTheAchievements()
	{
		// Right after the click, the tips box with only a cancel button is showing; 10 frames
		// later the achievements UI has replaced it.
		string[] screens = Screens(HostRun.Run(HostRun.NewHome(), "frames 45", "click OKButton", "click CreditsButton", "show", "frames 10", "show", "quit"));
		Assert.Contains("Label: \"Loading achievements...\"\n  CancelButton\n", screens[1]);
		Assert.DoesNotContain("AchievementUI(Clone)", screens[1]);
		Assert.Contains("AchievementUI(Clone)", screens[2]);
		Assert.DoesNotContain("MsgUI(Clone)", screens[2]);
	}

	[Fact]
	public void OptionsOpensTheOptionUIOverTheMenu()
	{
		string screen = HostRun.After(HostRun.Run(HostRun.NewHome(), "click OptionButton", "show", "quit"), "--- screen");
		Assert.Contains("MainMenu\n", screen);
		Assert.Contains("OptionUI(Clone)\n  MainPage\n", screen);
	}

	[Fact]
	public void EscapeAsksToQuitAndOkSavesAndQuits()
	{
		string home = HostRun.NewHome();
		string[] screens = Screens(HostRun.Run(home, "click SingleButton", "frames 45", "key Escape", "show", "click OKButton", "show", "quit"));
		Assert.Contains("Label: \"Quit the game?\"\n  OKButton\n  CancelButton\n", screens[1]);
		// Exactly two pieces means the second show never printed, because OK quit the host.
		Assert.Equal(2, screens.Length);
		string save = File.ReadAllText(Directory.GetFiles(home, "userstate.txt", SearchOption.AllDirectories)[0]);
		Assert.Contains("mWatchedTutorials=" + TutorialTriggerType.GAME_STORY, save);
	}

	[Fact]
	public void CancelClosesTheExitBoxAndEscapeTogglesIt()
	{
		// Three Escape presses after the cancel must open, close and leave closed the exit box, as
		// screens 1 to 3 show.
		string[] screens = Screens(HostRun.Run(HostRun.NewHome(), "frames 45", "key Escape", "click CancelButton", "show", "key Escape", "show", "key Escape", "show", "quit"));
		Assert.DoesNotContain("MsgUI(Clone)", screens[1]);
		Assert.Contains("Label: \"Quit the game?\"", screens[2]);
		Assert.DoesNotContain("MsgUI(Clone)", screens[3]);
	}

	[Fact]
	public void MultiplayerWithNoConnectionShowsTheOfflineBox()
	{
		// No servers are running, so the offline box shows with an OK button only.
		string screen = HostRun.After(HostRun.Run(HostRun.NewHome(), "frames 45", "click MultiplayButton", "show", "quit"), "--- screen");
		Assert.Contains("Label: \"No network connection. Please check your connection and try again.\"\n  OKButton\n", screen);
		Assert.DoesNotContain("CancelButton", screen);
	}

	[Fact]
	public void ADeviceWithAnAccountIsOfferedItAndCancelOpensTheAccountPage()
	{
		// The home is made before the servers start, so only server start and use are inside try.
		string home = HostRun.NewHome("device-1", null);
		try
		{
			ServerStandIn.StartAll();
			ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			string[] screens = Screens(HostRun.Run(home, "frames 30", "show", "click CancelButton", "show", "quit"));
			Assert.Contains("Label: \"This device is registered to Ann (ann@example.com). Log in with this account?\"\n  OKButton\n  CancelButton\n", screens[1]);
			Assert.Contains("  AccountPage\n", screens[2]);
			Assert.DoesNotContain("  MainPage\n", screens[2]);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void TheMenuEffectPoolHandsOutEffectsAndTakesThemBackAfterTheirLife()
	{
		StartMenu();
		// The first two requests return different objects. After 0.3 s the first one is inactive,
		// and the next request hands that same object back.
		ObjectPool marks = EffectPool.GetInstance().GetEffectPool(EffectPoolType.W1_SHOOT_MARK);
		GameObject first = marks.CreateObject(Vector3.one, Vector3.zero, Quaternion.identity);
		GameObject second = marks.CreateObject(Vector3.zero, Vector3.zero, Quaternion.identity);
		Assert.NotSame(first, second);
		Assert.Equal(Vector3.one, first.transform.position);
		Assert.Same(GameObject.Find("_EffectRoot").transform, first.transform.parent);
		Play.Seconds(0.3f);
		Assert.False(first.activeSelf);
		Assert.Same(first, marks.CreateObject(Vector3.zero, Vector3.zero, Quaternion.identity));
	}

	[Fact]
	public void PoolsThatDoNotRecycleDestroyTheirEffectsAndMinesStay()
	{
		Play.NewScene();
		// Only the effect root and its pool are created here, with no menu around them.
		new GameObject("_EffectRoot").AddComponent<EffectPool>();
		Play.Frames(1);
		GameObject rocket = EffectPool.GetInstance().GetEffectPool(EffectPoolType.W3_ROCKET).CreateObject(Vector3.zero, Vector3.zero, Quaternion.identity);
		GameObject mine = EffectPool.GetInstance().GetEffectPool(EffectPoolType.MINE).CreateObject(Vector3.zero, Vector3.zero, Quaternion.identity);
		// After 10.1 s the rocket effect has been destroyed, not returned to a pool, while the
		// mine is still active.
		Play.Seconds(10.1f);
		Assert.True(rocket == null);
		Assert.True(mine.activeSelf);
	}

	private static void StartMenu()
	{
		Play.NewScene();
		// END closes the save text, as in the saves written by HostRun.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME), "mWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL + "\nEND\n");
		GameApp.GetInstance().Load();
		HostSetup.Start();
		Play.Frames(1);
	}

	private static string[] Screens(string output)
	{
		return output.Split("--- screen ");
	}
}
