using UnityEngine;
using Xunit;

[Collection("Servers")]
public class RegisterTests
{
	[Fact]
	public void TheNameCheckAnswersFreeTakenAndInvalid()
	{
		ServerStandIn.StartAll();
		try
		{
			// The seeded account is what makes its name answer as taken.
			ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			Play.NewScene();
			MainMenuScene.RegisterPrefabs();
			OptionScenes.RegisterPrefabs();
			Object.Instantiate(Resources.Load("UI/Common/MessageBox/Prefab/MsgUI"));
			GameApp.GetInstance().CreateGameAppScript();
			// The request thread must be running for the checks to reach the server. Until runs
			// frames and sleeps while the answers arrive on other threads.
			GameApp.GetInstance().StartHttpRequestThread();
			Application.LoadLevel("MultiMenu");
			Play.Frames(2);
			UILabel result = EditNamePageScript.mInstance.Register_NickNameResult;
			HostActions.Run("type Input_RegisterNickName Bob");
			Assert.True(Play.Until(() => result.text == "This name is available."));
			HostActions.Run("type Input_RegisterNickName Ann");
			Assert.True(Play.Until(() => result.text == "This name is already taken."));
			// An empty name is sent straight through the request manager instead of being typed,
			// to get the invalid answer.
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwAccountNameCheckRequest(""));
			Assert.True(Play.Until(() => result.text == "This name is not valid."));
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void ANewPlayerRegistersOnTheAccountPageAndPlaysOnlineUnderTheNewName()
	{
		ServerStandIn.StartAll();
		try
		{
			ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			// Both runs use the same home, so the second run starts from the save the registration
			// wrote.
			string home = HostRun.NewHome();
			// Typing no value checks an empty name, which the first show reports as not valid. The
			// seeded name then shows as taken, before the new name, password and e-mail are
			// registered.
			string output = HostRun.Run(home, "frames 30", "click DetailRegister", "type Input_RegisterNickName", "frames 20", "show",
				"type Input_RegisterNickName Ann", "frames 20", "show", "type Input_RegisterNickName Bob", "type Input_RegisterPassword pw",
				"type Input_RegisterEmail bob@example.com", "click RegisterBtn", "frames 90", "click OKButton", "quit");
			Assert.Contains("Register_NickNameResult: \"This name is not valid.\"", output);
			Assert.Contains("Register_NickNameResult: \"This name is already taken.\"", output);
			Assert.Contains("[MsgBox] Your account has been registered.", output);
			Assert.Equal("Bob", ServerStandIn.Accounts.FindByEmail("bob@example.com").Name);
			string screen = HostRun.After(HostRun.Run(home, "click MultiplayButton", "frames 60", "show", "quit"), "--- screen");
			Assert.StartsWith("--- screen (MultiMenu)", screen);
			Assert.Contains("OldNameLabel: \"Bob\"", screen);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void EachFieldShowsOnlyItsOwnCodeAndARefusedRegistrationNeitherRegistersNorLogsIn()
	{
		ServerStandIn.StartAll();
		try
		{
			ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			Play.StartMenu("");
			// Until waits for the menu to show the register button, since the start waits on the
			// servers' threads.
			Assert.True(Play.Until(() => GameObject.Find("DetailRegister") != null));
			Play.Frames(1);
			HostActions.Run("click DetailRegister");
			LoginPageScript page = LoginPageScript.mInstance;
			HostActions.Run("type Input_RegisterPassword");
			Assert.True(Play.Until(() => page.Register_PasswordResult.text == "This password is not valid."));
			HostActions.Run("type Input_RegisterPassword pw");
			HostActions.Run("type Input_RegisterNickName Bob");
			// A valid password must clear the password's own result, while the name check answers
			// available.
			Assert.True(Play.Until(() => page.Register_NickNameResult.text == "This name is available." && page.Register_PasswordResult.text == ""));
			HostActions.Run("type Input_RegisterEmail ann@example.com");
			Assert.True(Play.Until(() => page.Register_EmailResult.text == "This e-mail is already registered."));
			HostActions.Run("click RegisterBtn");
			// The taken e-mail makes the server refuse the registration. The box says so, and the
			// name's result is left as it was.
			Assert.True(Play.Until(() => BoxText() == "The information you entered is not valid."));
			Assert.Equal("This name is available.", page.Register_NickNameResult.text);
			// Neither the local user state nor the server gained the account, and the login server
			// never received a login request.
			Assert.False(GameApp.GetInstance().GetUserState().GetOnlineRegisted());
			Assert.Null(ServerStandIn.Accounts.FindByName("Bob"));
			Assert.DoesNotContain("/Sw2/SwAccountLogin", ServerStandIn.Login.Received);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	private static string BoxText()
	{
		return UIMsgBox.instance.transform.Find("Label").GetComponent<UILabel>().text;
	}
}
