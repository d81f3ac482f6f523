using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Servers")]
public class MultiplayerLoginTests
{
	[Fact]
	public void MultiplayLogsInUploadsTheSaveAndLoadsTheMultiMenu()
	{
		ServerStandIn.StartAll();
		try
		{
			// Email, password "secret" and device match the save that AnnHome writes, so this
			// login succeeds.
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			string output = HostRun.Run(AnnHome("secret"), "click MultiplayButton", "frames 60", "show", "quit");
			// HostRun.After returns the output from the first screen-dump marker on, and its
			// heading must name MultiMenu.
			Assert.StartsWith("--- screen (MultiMenu)", HostRun.After(output, "--- screen"));
			Assert.Contains("/Sw2/SwAccountLogin", ServerStandIn.Login.Received);
			List<ReceivedPacket> packets = ServerStandIn.Game.GetReceived();
			// Fields are read in body order: the user id int first, then the name string.
			BytesBuffer login = packets.Find(p => p.id == RequestID.ROLE_LOGIN).body;
			Assert.Equal(ann.UserId, login.ReadInt());
			Assert.Equal("Ann", login.ReadString());
			BytesBuffer upload = packets.Find(p => p.id == RequestID.UPLOAD_DATA).body;
			// The upload body starts with a bool that must be false, followed by the save text as
			// one string.
			Assert.False(upload.ReadBool());
			Assert.Contains("mOnlineEmail=ann@example.com", upload.ReadString());
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void AWrongPasswordOpensTheNewPasswordBoxAndNoSceneLoads()
	{
		ServerStandIn.StartAll();
		try
		{
			ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			// The save's password differs from the account's, and this run waits only 30 frames
			// before the dump.
			string screen = HostRun.After(HostRun.Run(AnnHome("wrong"), "click MultiplayButton", "frames 30", "show", "quit"), "--- screen");
			Assert.StartsWith("--- screen (StartMenu)", screen);
			Assert.Contains("NewPasswordUI(Clone)", screen);
			Assert.DoesNotContain("MsgUI(Clone)", screen);
			Assert.Empty(ServerStandIn.Game.GetReceived());
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void AGameServerThatRefusesTheLoginShowsItsBoxWhoseOkDropsTheConnection()
	{
		ServerStandIn.StartAll();
		try
		{
			// Builds the main menu in-process instead of through HostRun: a fresh scene, reset
			// user state, a save holding only the watched tutorial, then load and host setup.
			Play.NewScene();
			GameApp.GetInstance().GetUserState().Init();
			File.WriteAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME), "mWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL + "\nEND\n");
			GameApp.GetInstance().Load();
			HostSetup.Start();
			MainMenu2DScript.mInstance.ConnectToGameServer(ServerStandIn.HOST, ServerStandIn.GAME_PORT, 99999, "today", EUserType.USER, false);
			UILabel box = UIMsgBox.instance.transform.Find("Label").GetComponent<UILabel>();
			// Play.Until returns false if the box text never appears in time, which fails the
			// test.
			Assert.True(Play.Until(() => box.text == "Cannot log in to the game server. Please try again later."));
			HostActions.Run("click OKButton");
			Assert.Null(GameApp.GetInstance().GetNetworkManager());
			Assert.False(UIMsgBox.instance.IsMessageShow());
			Assert.Equal(new[] { RequestID.ROLE_LOGIN }, ServerStandIn.Game.GetReceived().ConvertAll(p => p.id));
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	/// <summary>
	/// Builds a save for Ann's device with one setting per line: registered, her email, the given
	/// password and the watched register tutorial.
	/// </summary>
	private static string AnnHome(string password)
	{
		return HostRun.NewHome("device-1", "mOnlineRegisted=True\nmOnlineEmail=ann@example.com\nmOnlinePassword=" + password + "\nmWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL);
	}
}
