/*
 * Checks the quick-register popup over the host's menu. Each test starts the menu from a save that
 * has already seen the register tutorial, builds the popup straight from its prefab, and sets
 * whether the player is a guest and whether it came from the options. It then clicks through the
 * popup, finds objects by their scene names and reads what was printed to standard output.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Shares the Servers collection, so xUnit runs these tests one after another with the other server
/// tests rather than in parallel.
/// </summary>
[Collection("Servers")]
public class QuickRegisterTests
{
	[Fact]
	public void QuickRegisterClosesThePopupAndTheOptionsAndGoesOnToMultiplayer()
	{
		StartMenu();
		HostActions.Run("click OptionButton");
		ShowPopup(false, true);
		// Output is captured only around the click; the login request's failure is printed during
		// the later 45 frames, which the next capture catches.
		string output = Play.Output(() => HostActions.Run("click QuickRegister"));
		Assert.Null(GameObject.Find("QuickRegisterUI(Clone)"));
		Assert.Null(GameObject.Find("OptionUI(Clone)"));
		Assert.Contains("[MsgBox] Connecting...", output);
		output = Play.Output(() => HostActions.Run("frames 45"));
		Assert.Contains("[WWW] SwAccountLoginRequest failed", output);
		// Once the failure box is dismissed, the options button must open the options again, since
		// the quick register closed them.
		HostActions.Run("click OKButton");
		HostActions.Run("click OptionButton");
		Assert.NotNull(GameObject.Find("OptionUI(Clone)"));
	}

	[Fact]
	public void DetailRegisterFromOptionsOpensTheAccountPage()
	{
		StartMenu();
		HostActions.Run("click OptionButton");
		ShowPopup(false, true);
		HostActions.Run("click DetailRegister");
		Assert.Null(GameObject.Find("QuickRegisterUI(Clone)"));
		Assert.NotNull(GameObject.Find("AccountPage"));
		Assert.NotNull(GameObject.Find("BackBtn"));
		Assert.Null(GameObject.Find("MainPage"));
	}

	[Fact]
	public void DetailRegisterFromTheMenuOpensTheOptionsAtTheAccountPage()
	{
		StartMenu();
		ShowPopup(false, false);
		HostActions.Run("click DetailRegister");
		Assert.Null(GameObject.Find("QuickRegisterUI(Clone)"));
		Assert.NotNull(GameObject.Find("OptionUI(Clone)"));
		Assert.NotNull(GameObject.Find("AccountPage"));
		// Reaching the account page from the menu must leave the turn-to-account flag cleared.
		Assert.False(LoginPageScript.mTurnToAccount);
	}

	[Fact]
	public void AGuestSeesGuestAndItsIdAndFromOptionsGoesStraightToTheAccountPage()
	{
		StartMenu();
		QuickRegisterScript popup = ShowPopup(true, false);
		Assert.Equal("Continue as Guest", popup.QuickPlayTitle.text);
		Assert.Equal("Continue playing as Guest10001.", popup.QuickPlayTips.text);
		HostActions.Run("click OptionButton");
		ShowPopup(true, true);
		Assert.NotNull(GameObject.Find("AccountPage"));
	}

	private static void StartMenu()
	{
		Play.NewScene();
		// The watched-tutorial line keeps the register tutorial out of the way. mTurnToLogin is a
		// static, so it is reset here in case an earlier test left it set.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME), "mWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL + "\nEND\n");
		GameApp.GetInstance().Load();
		LoginPageScript.mTurnToLogin = false;
		HostSetup.Start();
		Play.Frames(1);
	}

	private static QuickRegisterScript ShowPopup(bool guest, bool fromOption)
	{
		// The guest, id and from-options values are set before Play.Frames(1) runs the popup's
		// first frame.
		GameObject popup = Object.Instantiate(Resources.Load("UI/Menu/OptionUI/Prefab/QuickRegisterUI"), new Vector3(0f, 1500f, 0f), Quaternion.identity) as GameObject;
		QuickRegisterScript script = popup.GetComponent<QuickRegisterScript>();
		script.HasGuestAccount = guest;
		script.UserId = 10001;
		script.IsFromOption = fromOption;
		Play.Frames(1);
		return script;
	}
}
