using System.Collections.Generic;
using System.IO;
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
			ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			Play.NewScene();
			MainMenuScene.RegisterPrefabs();
			OptionScenes.RegisterPrefabs();
			Object.Instantiate(Resources.Load("UI/Common/MessageBox/Prefab/MsgUI"));
			GameApp.GetInstance().CreateGameAppScript();
			GameApp.GetInstance().StartHttpRequestThread();
			Application.LoadLevel("MultiMenu");
			Play.Frames(2);
			UILabel result = EditNamePageScript.mInstance.Register_NickNameResult;
			HostActions.Run("type Input_RegisterNickName Bob");
			Assert.True(Play.Until(() => result.text == "This name is available."));
			HostActions.Run("type Input_RegisterNickName Ann");
			Assert.True(Play.Until(() => result.text == "This name is already taken."));
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwAccountNameCheckRequest(""));
			Assert.True(Play.Until(() => result.text == "This name is not valid."));
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void RegisterStoresTheAccountMarksTheUserRegisteredAndLogsIn()
	{
		ServerStandIn.StartAll();
		try
		{
			StartMenuAtTheAccountPage();
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwAccountRegistRequest("bob@example.com", "Bob", "pw"));
			Assert.True(Play.Until(() => BoxText() == "Your account has been registered."));
			Account bob = ServerStandIn.Accounts.FindByEmail("bob@example.com");
			Assert.Equal("Bob", bob.Name);
			Assert.Equal(GameApp.GetInstance().UUID, bob.Udid);
			UserState user = GameApp.GetInstance().GetUserState();
			Assert.True(user.GetOnlineRegisted());
			Assert.Equal(bob.UserId, user.GetOnlineUserId());
			Assert.Contains("mOnlineEmail=bob@example.com", File.ReadAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME)));
			List<ReceivedPacket> packets = ServerStandIn.Game.GetReceived();
			Assert.Equal(bob.UserId, packets.Find(p => p.id == RequestID.ROLE_LOGIN).body.ReadInt());
			Assert.True(packets.Find(p => p.id == RequestID.UPLOAD_DATA).body.ReadBool());
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void ATakenEmailShowsTheNoMatchBoxAndNeitherRegistersNorLogsIn()
	{
		ServerStandIn.StartAll();
		try
		{
			ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			StartMenuAtTheAccountPage();
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwAccountRegistRequest("ann@example.com", "Bob", "pw"));
			Assert.True(Play.Until(() => BoxText() == "The information you entered is not valid."));
			Assert.False(GameApp.GetInstance().GetUserState().GetOnlineRegisted());
			Assert.Null(ServerStandIn.Accounts.FindByName("Bob"));
			Assert.DoesNotContain("/Sw2/SwAccountLogin", ServerStandIn.Login.Received);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	private static void StartMenuAtTheAccountPage()
	{
		Play.NewScene();
		GameApp.GetInstance().GetUserState().Init();
		File.WriteAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME), "mWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL + "\nEND\n");
		GameApp.GetInstance().Load();
		LoginPageScript.mTurnToLogin = false;
		LoginPageScript.mTurnToRegister = false;
		LoginPageScript.mTurnToAccount = true;
		HostSetup.Start();
		HostActions.Run("click OptionButton");
	}

	private static string BoxText()
	{
		return UIMsgBox.instance.transform.Find("Label").GetComponent<UILabel>().text;
	}
}
