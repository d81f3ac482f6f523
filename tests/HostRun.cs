using System;
using System.Diagnostics;
using System.IO;

// Runs the start as a player would, in its own process: the actions go to standard input, and what it printed comes back.
public static class HostRun
{
	public static string NewHome()
	{
		string home = Path.Combine(Path.GetTempPath(), "game-home-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(home);
		return home;
	}

	// A fresh home where an earlier run left this device id and, unless null, this save.
	public static string NewHome(string uuid, string save)
	{
		string home = NewHome();
		string data = Path.Combine(home, ".local", "share", "Game");
		Directory.CreateDirectory(data);
		File.WriteAllText(Path.Combine(data, "uuid.txt"), uuid);
		if (save != null)
		{
			File.WriteAllText(Path.Combine(data, UserStateFile.FILE_NAME), save + "\nEND\n");
		}
		return home;
	}

	public static string Run(string home, params string[] actions)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.Environment["HOME"] = home;
		start.Environment.Remove("XDG_DATA_HOME");
		using (Process host = Process.Start(start))
		{
			foreach (string action in actions)
			{
				host.StandardInput.WriteLine(action);
			}
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return output;
		}
	}

	// The part of the output after the last line that starts with the given text.
	public static string After(string output, string marker)
	{
		int at = output.LastIndexOf(marker, StringComparison.Ordinal);
		return at < 0 ? string.Empty : output.Substring(at);
	}
}
