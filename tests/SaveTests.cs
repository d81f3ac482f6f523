/*
 * Checks the user-state save file. It tests that a second start loads what the first wrote, that a
 * damaged file is reported and rewritten, and that awkward field values survive a save and a load.
 * It also checks the result codes Load returns. The HostRun tests search the whole home for the
 * file, since the folder it lands in is not fixed here.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void TheSaveWrittenByOneStartIsLoadedByTheNext()
	{
		string home = HostRun.NewHome();
		// Only a start without a save prints the language key line. Its absence on the second
		// start, with the same save identity, shows that the file was loaded.
		Assert.Contains("The current language key is", HostRun.Run(home, "frames 5", "quit"));
		string identity = SavedIdentity(home);
		string output = HostRun.Run(home, "frames 5", "quit");
		Assert.DoesNotContain("The current language key is", output);
		Assert.DoesNotContain("damaged", output);
		Assert.Equal(identity, SavedIdentity(home));
	}

	[Fact]
	public void ADamagedSaveIsReportedAndStartedAfresh()
	{
		string home = HostRun.NewHome();
		HostRun.Run(home, "frames 5", "quit");
		string path = SavePath(home);
		// A mithril value that is not a number damages the file. The next start reports this and
		// writes the default 0 back.
		File.WriteAllText(path, File.ReadAllText(path).Replace("mMithril=0", "mMithril=lots"));
		Assert.Contains("[MsgBox] Your save data is damaged", HostRun.Run(home, "frames 5", "quit"));
		Assert.Contains("mMithril=0", File.ReadAllText(path));
	}

	[Fact]
	public void EachKindOfSavedFieldComesBackAsItWas()
	{
		Play.NewScene();
		UserState user = GameApp.GetInstance().GetUserState();
		// Escapes, the separator, line breaks, null, long.MaxValue, an enum and a DateTime each
		// test one way a field could be written wrongly.
		user.SetOnlineNickname("Ann \\n=\r\n2");
		user.SetOnlineEmail(null);
		user.SetTwitterName("\\0");
		user.SetFacebookId(long.MaxValue);
		user.SetFriendType(FriendType.Facebook);
		user.SetRemindSyncRecordTime(new DateTime(2020, 1, 2, 3, 4, 5));
		user.SetOnlineRegisted(true);
		GameApp.GetInstance().Save();
		// Init clears the state, so the asserts see only what Load read back; 0 is a good load.
		user.Init();
		Assert.Equal(0, GameApp.GetInstance().Load());
		Assert.Equal("Ann \\n=\r\n2", user.GetOnlineNickname());
		Assert.Null(user.GetOnlineEmail());
		Assert.Equal("\\0", user.GetTwitterName());
		Assert.Equal(long.MaxValue, user.GetFacebookId());
		Assert.Equal(FriendType.Facebook, user.GetFriendType());
		Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), user.GetRemindSyncRecordTime());
		Assert.True(user.GetOnlineRegisted());
		// Init again so the shared user state carries none of these values into later tests.
		user.Init();
	}

	[Fact]
	public void LoadTellsNoSaveFromAnEmptyCutOffOrForeignOne()
	{
		Play.NewScene();
		// With no file, Load returns 2. An empty file, one cut off before END, an unknown field
		// and a line without "=" each return 1.
		Assert.Equal(2, GameApp.GetInstance().Load());
		string path = Path.Combine(Application.persistentDataPath, "userstate.txt");
		foreach (string text in new[] { "", "mMithril=5\n", "mNoSuchField=1\nEND\n", "mMithril\nEND\n" })
		{
			File.WriteAllText(path, text);
			Assert.Equal(1, GameApp.GetInstance().Load());
		}
		GameApp.GetInstance().GetUserState().Init();
	}

	private static string SavePath(string home)
	{
		return Directory.GetFiles(home, "userstate.txt", SearchOption.AllDirectories).Single();
	}

	private static string SavedIdentity(string home)
	{
		return File.ReadAllLines(SavePath(home)).Single(line => line.StartsWith("mSaveIdentity="));
	}
}
