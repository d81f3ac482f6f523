using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Servers")]
public class AccountRequestTests
{
	[Fact]
	public void BindTiesTheAccountToThisDeviceAndLogsInWithIt()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "other-device");
			StartOnline(null, null);
			Send(new SwAccountBindRequest("ann@example.com", "secret"), () => ServerStandIn.Friend.Received.Count > 0);
			UserState user = GameApp.GetInstance().GetUserState();
			Assert.True(user.GetOnlineRegisted());
			Assert.Equal(ann.UserId, user.GetOnlineUserId());
			Assert.Equal("Ann", user.GetOnlineNickname());
			Assert.Equal(GameApp.GetInstance().UUID, ann.Udid);
			Assert.Contains("/Sw2/SwAccountBind", ServerStandIn.Login.Received);
			Assert.Contains("/Sw2/SwAccountLogin", ServerStandIn.Login.Received);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void TheAccountPageSendsTheForgottenPasswordAndLogsInOnceThePasswordIsRight()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "other-device");
			Play.StartMenu("mOnlineRegisted=True\nmOnlineUserId=" + ann.UserId + "\nmOnlineEmail=ann@example.com\nmWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL);
			HostActions.Run("click OptionButton");
			HostActions.Run("click AccountBtn");
			HostActions.Run("click ForgetPasswordBtn");
			Assert.True(Play.Until(() => BoxText() == "A new password has been sent to ann@example.com."));
			HostActions.Run("click OKButton");
			HostActions.Run("type Input_LoginEmail ann@example.com");
			HostActions.Run("type Input_LoginPassword wrong");
			HostActions.Run("click LoginBtn");
			Assert.True(Play.Until(() => GameObject.Find("NewPasswordUI(Clone)") != null));
			HostActions.Run("type Input_LoginPassword secret");
			HostActions.Run("click LoginBtn");
			Assert.True(Play.Until(() => Application.loadedLevelName == "MultiMenu"));
			Assert.Equal(ann.UserId, ServerStandIn.Game.GetReceived().Find(p => p.id == RequestID.ROLE_LOGIN).body.ReadInt());
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void TheBackgroundLoginGoesOutOnceAndItsIntervalHoldsTheNextStartBack()
	{
		ServerStandIn.StartAll();
		try
		{
			ServerStandIn.Accounts.AddGuest("device-1");
			string home = HostRun.NewHome("device-1", null);
			HostRun.Run(home, "frames 15", "quit");
			Assert.Single(ServerStandIn.Login.Received, "/Sw2/SwBackgroundLogin");
			string save = File.ReadAllText(Directory.GetFiles(home, UserStateFile.FILE_NAME, SearchOption.AllDirectories)[0]);
			Assert.Contains("mNextLoginInterval=" + TimeSpan.FromSeconds(LoginServer.NEXT_LOGIN_SECONDS).Ticks, save);
			HostRun.Run(home, "frames 15", "quit");
			Assert.Single(ServerStandIn.Login.Received, "/Sw2/SwBackgroundLogin");
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void VoidLoginSendsTheQueuedExceptionReportOnlyOnceTheAccountPasses()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "other-device");
			StartOnline("ann@example.com", "wrong");
			Send(new SwVoidLoginRequest(new SwHandlerExceptionRequest(ann.UserId, "boss lost its target")), () => UIMsgBox.instance.IsMessageShow());
			Assert.Equal("Wrong password.", BoxText());
			Assert.Empty(ServerStandIn.Void.Received);
			GameApp.GetInstance().GetUserState().SetOnlinePassword("secret");
			Send(new SwVoidLoginRequest(new SwHandlerExceptionRequest(ann.UserId, "boss lost its target")), () => ServerStandIn.Void.Exceptions.Count > 0);
			Assert.Equal(new[] { "/Sw2/SwVoidAccountPass", "/Sw2/SwHandlerException" }, ServerStandIn.Void.Received);
			Assert.Equal(ann.UserId + ": boss lost its target", ServerStandIn.Void.Exceptions[0]);
			Assert.Equal(ServerStandIn.VOID_PORT, GameApp.GetInstance().GetUserState().GetVoidServerPort());
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void TheFirstPurchaseReportIsRecordedByTheServerAndInTheSave()
	{
		ServerStandIn.StartAll();
		try
		{
			StartOnline(null, null);
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", GameApp.GetInstance().UUID);
			Send(new SwFirstIapSuccessRequest(), () => Save().Contains("mFirstIapSuccess=True"));
			Assert.True(ann.FirstIapReported);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	private static void StartOnline(string email, string password)
	{
		Play.NewScene();
		Play.MainCamera();
		MainMenuScene.RegisterPrefabs();
		UnityEngine.Object.Instantiate(Resources.Load("UI/Common/MessageBox/Prefab/MsgUI"));
		GameApp.GetInstance().CreateGameAppScript();
		GameApp.GetInstance().StartHttpRequestThread();
		UserState user = GameApp.GetInstance().GetUserState();
		user.Init();
		user.SetOnlineEmail(email);
		user.SetOnlinePassword(password);
	}

	private static void Send(WWWRequest request, Func<bool> done)
	{
		GameApp.GetInstance().GetWWWManager().SendRequest(request);
		Assert.True(Play.Until(done));
	}

	private static string BoxText()
	{
		return UIMsgBox.instance.transform.Find("Label").GetComponent<UILabel>().text;
	}

	private static string Save()
	{
		StringWriter save = new StringWriter();
		UserStateFile.Write(GameApp.GetInstance().GetUserState(), save);
		return save.ToString();
	}
}
