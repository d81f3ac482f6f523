using System.IO;
using Xunit;

[Collection("Servers")]
public class FirstStartTests
{
	[Fact]
	public void AFreshDeviceIsOfferedQuickRegisterWhichPlaysOnAsAGuest()
	{
		ServerStandIn.StartAll();
		try
		{
			// Splitting on the screen marker leaves the text printed before the first show in
			// screens[0], so the two shown screens are screens[1] and screens[2].
			string[] screens = HostRun.Run(HostRun.NewHome("device-1", null), "frames 30", "show", "click QuickRegister", "frames 60", "show", "quit").Split("--- screen ");
			Assert.Contains("QuickRegisterUI(Clone)", screens[1]);
			Assert.StartsWith("(MultiMenu)", screens[2]);
			Account guest = ServerStandIn.Accounts.FindGuestByUdid("device-1");
			Assert.Contains("OldNameLabel: \"Guest" + guest.UserId + "\"", screens[2]);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void ADeviceWithAnAccountIsOfferedItAndOkLogsInWithIt()
	{
		ServerStandIn.StartAll();
		try
		{
			Account ann = ServerStandIn.Accounts.Add("ann@example.com", "Ann", "secret", "device-1");
			string home = HostRun.NewHome("device-1", null);
			string screen = HostRun.After(HostRun.Run(home, "frames 30", "click OKButton", "frames 60", "show", "quit"), "--- screen");
			Assert.StartsWith("--- screen (MultiMenu)", screen);
			Assert.Contains("OldNameLabel: \"Ann\"", screen);
			// The save is searched for under the whole home because the host decides the data
			// folder it writes to.
			string save = File.ReadAllText(Directory.GetFiles(home, UserStateFile.FILE_NAME, SearchOption.AllDirectories)[0]);
			Assert.Contains("mOnlineRegisted=True", save);
			Assert.Contains("mOnlineUserId=" + ann.UserId, save);
		}
		finally
		{
			ServerStandIn.StopAll();
		}
	}
}
