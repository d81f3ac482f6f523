using System.IO;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void TheMenuStartsWithItsVersionAndAFirstRunWritesTheSave()
	{
		string home = HostRun.NewHome();
		string output = HostRun.Run(home, "frames 5", "show", "quit");
		Assert.Contains("VersionLabel: \"Version 1.23\"", output);
		Assert.Contains("The current language is ENGLISH", output);
		Assert.NotEmpty(Directory.GetFiles(home, "userstate.txt", SearchOption.AllDirectories));
	}
}
