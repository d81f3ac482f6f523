using UnityEngine;
using Xunit;

[Collection("Servers")]
public class FriendTests
{
	[Fact]
	public void OneGuestInvitesAnotherByNameWhoAcceptsAndBothListsShowTheLink()
	{
		ServerStandIn.StartAll();
		try
		{
			string bobHome = HostRun.NewHome("device-b", null);
			string annHome = HostRun.NewHome("device-a", null);
			// Bob must register first so that his guest account, and so his name, exists before
			// Ann searches for it.
			HostRun.Run(bobHome, "frames 60", "click QuickRegister", "frames 90", "quit");
			Account bob = ServerStandIn.Accounts.FindGuestByUdid("device-b");
			string search = HostRun.Run(annHome, "frames 60", "click QuickRegister", "frames 90", "click FriendButton", "click SearchButton", "type SearchName " + bob.Name, "click SearchFriendButton", "frames 20", "quit");
			Assert.Contains("[MsgBox] Player found. Send a friend request?", search);
			Account ann = ServerStandIn.Accounts.FindGuestByUdid("device-a");
			// Bob's second run starts from his saved login, so it goes straight to multiplayer and
			// accepts Ann's pending invitation there.
			string bobList = HostRun.After(HostRun.Run(bobHome, "click MultiplayButton", "frames 60", "click FriendButton", "click InvitationButton", "click AcceptButton", "frames 20", "click ListButton", "show", "quit"), "--- screen");
			// The friend's name is printed as a child line of the template clone, with this exact
			// indent.
			Assert.Contains("FriendTemplate(Clone)\n        NameLabel: \"" + ann.Name + "\"", bobList);
			string annList = HostRun.After(HostRun.Run(annHome, "click MultiplayButton", "frames 60", "click FriendButton", "show", "quit"), "--- screen");
			Assert.Contains("FriendTemplate(Clone)\n        NameLabel: \"" + bob.Name + "\"", annList);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void AnEmptySearchSendsNothingAStaleInvitationGetsTheServersErrorAndRemoveRebuildsTheList()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			Account carol = ServerStandIn.Accounts.Add("carol@example.com", "Carol", "pw", "device-3");
			Account dave = ServerStandIn.Accounts.Add("dave@example.com", "Dave", "pw", "device-4");
			// The server state is seeded directly: Ann and Carol are already friends, and Dave has
			// a pending invitation to Ann.
			ServerStandIn.Accounts.AddFriends(ann.UserId, carol.UserId);
			ServerStandIn.Accounts.Invite(dave.UserId, ann.UserId);
			// The save logs in as Ann and marks the register tutorial as watched, so no tutorial
			// interrupts the menu clicks.
			Play.StartMenu("mOnlineRegisted=True\nmOnlineEmail=ann@example.com\nmOnlinePassword=secret\nmWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL);
			HostActions.Run("click MultiplayButton");
			Assert.True(Play.Until(() => Application.loadedLevelName == "MultiMenu"));
			Play.Frames(1);
			// The test waits until Carol is in the client's friend dictionary, so the list built
			// on FriendButton already contains her.
			Assert.True(Play.Until(() => GameApp.GetInstance().GetUserState().GetFriendDictionary().ContainsKey(carol.UserId)));
			HostActions.Run("click FriendButton");
			FriendUI ui = FriendUI.mInstance;
			Assert.Equal("Carol", ui.FriendList.transform.GetChild(0).GetComponent<FriendContent>().NameLabel.text);
			HostActions.Run("click SearchButton");
			// Searching with no name typed must show no box. The last assertion also checks that
			// no search request ever reached the friend server.
			HostActions.Run("click SearchFriendButton");
			Assert.False(UIMsgBox.instance.IsMessageShow());
			HostActions.Run("click InvitationButton");
			// Ignore removes the invitation on the server. Accept on the same row then gets the
			// server's error text instead of adding a friend.
			HostActions.Run("click IgnoreButton");
			Assert.True(Play.Until(() => ServerStandIn.Accounts.GetInviters(ann.UserId).Count == 0));
			HostActions.Run("click AcceptButton");
			Assert.True(Play.Until(() => UIMsgBox.instance.IsMessageShow()));
			Assert.Equal("This player is not on your list.", UIMsgBox.instance.transform.Find("Label").GetComponent<UILabel>().text);
			HostActions.Run("click OKButton");
			HostActions.Run("click ListButton");
			HostActions.Run("click RemoveButton");
			// Remove must both empty the rebuilt list and drop the friendship on the server.
			Assert.True(Play.Until(() => ui.FriendList.transform.childCount == 0));
			Assert.False(ServerStandIn.Accounts.AreFriends(ann.UserId, carol.UserId));
			Assert.DoesNotContain("/Sw2/SwFriendSearch", ServerStandIn.Friend.Received);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}
}
