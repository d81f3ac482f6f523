using System.IO;
using Xunit;

[Collection("Servers")]
public class OnlineRenameTests
{
	[Fact]
	public void RenameReachesTheServersSpendsAHundredMithrilAndShowsTheNewName()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			// The save starts with 150 mithril; the rename costs 100, which leaves the 50 checked
			// below.
			string home = HostRun.NewHome("device-1", "mOnlineRegisted=True\nmOnlineEmail=ann@example.com\nmOnlinePassword=secret\nmMithril=150\nmWatchedTutorials=" + TutorialTriggerType.REGISTER_TUTORIAL);
			string screen = HostRun.After(HostRun.Run(home, "click MultiplayButton", "frames 60", "type Input_RegisterNickName Annie", "frames 20", "click ConfirmBtn", "click OKButton", "frames 30", "show", "quit"), "--- screen");
			Assert.Contains("PlayerName: \"Annie\"", screen);
			Assert.Contains("Label: \"Your name has been changed.\"", screen);
			Assert.Equal("Annie", ann.Name);
			Assert.Contains("/Sw2/SwAccountRename", ServerStandIn.Login.Received);
			Assert.Contains("/Sw2/SwFriendRename", ServerStandIn.Friend.Received);
			ReceivedPacket rename = ServerStandIn.Game.GetReceived().Find(p => p.id == RequestID.PLAYER_RENAME);
			Assert.Equal("Annie", rename.body.ReadString());
			// The save is found by searching the home folder and its subfolders for the file name
			// and taking the first match.
			string save = File.ReadAllText(Directory.GetFiles(home, UserStateFile.FILE_NAME, SearchOption.AllDirectories)[0]);
			Assert.Contains("mMithril=50\n", save);
			Assert.Contains("mOnlineNickname=Annie\n", save);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}
}
