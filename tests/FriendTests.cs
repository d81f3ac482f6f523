using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Servers")]
public class FriendTests
{
	[Fact]
	public void AnAcceptedInvitationJoinsTheListIsReadBackAndRemoveTakesItOut()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			Account carol = ServerStandIn.Accounts.Add("carol@example.com", "Carol", "pw", "device-3");
			ServerStandIn.Accounts.Invite(carol.UserId, ann.UserId);
			UserState user = LogIn(ann);
			Assert.Equal("Carol", user.GetRequestList()[0].GetName());
			FriendUI ui = FriendScenes.BuildFriendUI().GetComponent<FriendUI>();
			Play.Frames(1);
			Assert.Equal("1", ui.InvitationCount.text);
			Send(new SwFriendAcceptRequest(carol.UserId), () => user.GetFriendDictionary().ContainsKey(carol.UserId));
			Assert.Empty(user.GetRequestList());
			Assert.Equal("Carol", ui.FriendList.transform.GetChild(0).GetComponent<FriendContent>().NameLabel.text);
			user.SetFriendDictionary(new Dictionary<int, OnlineFriend>());
			Send(new SwFriendGetRequest("today"), () => user.GetFriendDictionary().ContainsKey(carol.UserId));
			Send(new SwFriendRemoveRequest(carol.UserId), () => user.GetFriendDictionary().Count == 0);
			Assert.Equal(0, ui.FriendList.transform.childCount);
			Assert.False(ServerStandIn.Accounts.AreFriends(ann.UserId, carol.UserId));
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void AddIgnoreRenameAndSearchReachTheFriendServer()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			Account bob = ServerStandIn.Accounts.Add("bob@example.com", "Bob", "pw", "device-2");
			Account dave = ServerStandIn.Accounts.Add("dave@example.com", "Dave", "pw", "device-4");
			Account eve = ServerStandIn.Accounts.Add("eve@example.com", "Eve", "pw", "device-5");
			ServerStandIn.Accounts.Invite(dave.UserId, ann.UserId);
			UserState user = LogIn(ann);
			FriendScenes.BuildFriendUI();
			Play.Frames(1);
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwFriendAddRequest(bob.UserId));
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwFriendIgnoreRequest(dave.UserId));
			user.SetOnlineNickname("Annie");
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwFriendRenameRequest());
			HostActions.Run("click SearchButton");
			HostActions.Run("type SearchName Eve");
			HostActions.Run("click SearchFriendButton");
			Assert.True(Play.Until(() => BoxText() == "Player found. Send a friend request?"));
			Assert.Contains(ann, ServerStandIn.Accounts.GetInviters(bob.UserId));
			Assert.Contains(ann, ServerStandIn.Accounts.GetInviters(eve.UserId));
			Assert.Empty(ServerStandIn.Accounts.GetInviters(ann.UserId));
			Assert.Equal("Annie", ann.Name);
			Assert.Single(user.GetRequestList());
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void AddingAFriendAgainOrAcceptingNoInvitationShowsTheServersError()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			Account bob = ServerStandIn.Accounts.Add("bob@example.com", "Bob", "pw", "device-2");
			ServerStandIn.Accounts.AddFriends(ann.UserId, bob.UserId);
			UserState user = LogIn(ann);
			Send(new SwFriendAddRequest(bob.UserId), () => UIMsgBox.instance.IsMessageShow());
			Assert.Equal("This player is already your friend.", BoxText());
			UIMsgBox.instance.CloseMessage();
			Send(new SwFriendAcceptRequest(bob.UserId), () => UIMsgBox.instance.IsMessageShow());
			Assert.Equal("This player is not on your list.", BoxText());
			Assert.Equal(new[] { bob.UserId }, user.GetFriendDictionary().Keys);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	private static UserState LogIn(Account account)
	{
		Play.NewScene();
		MainMenuScene.RegisterPrefabs();
		Play.MainCamera().AddComponent<AudioManager>();
		UnityEngine.Object.Instantiate(Resources.Load("UI/Common/MessageBox/Prefab/MsgUI"));
		GameApp.GetInstance().CreateGameAppScript();
		GameApp.GetInstance().StartHttpRequestThread();
		UserState user = GameApp.GetInstance().GetUserState();
		user.Init();
		user.SetOnlineEmail(account.Email);
		user.SetOnlinePassword(account.Password);
		Dictionary<int, OnlineFriend> none = user.GetFriendDictionary();
		Send(new SwAccountLoginRequest(false), () => user.GetFriendDictionary() != none);
		return user;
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
}
