using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

// Plays Unity's part for a test: a fresh scene, frames at the host's step, and what the player read on standard output.
public static class Play
{
	public static void NewScene()
	{
		UnityStandIn.Reset();
		UnityStandIn.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	}

	// Starts the host's menu on a fresh device whose save holds these lines.
	public static void StartMenu(string save)
	{
		NewScene();
		GameApp.GetInstance().GetUserState().Init();
		File.WriteAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME), save + "\nEND\n");
		GameApp.GetInstance().Load();
		HostSetup.Start();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			UnityStandIn.Frame(HostActions.FRAME_STEP);
		}
	}

	public static void Seconds(float seconds)
	{
		Frames((int)Math.Ceiling(seconds / HostActions.FRAME_STEP));
	}

	// Runs frames, giving the servers' threads time between them, until done holds or 10 s have passed.
	public static bool Until(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done())
		{
			if (watch.Elapsed.TotalSeconds > 10)
			{
				return false;
			}
			Frames(1);
			Thread.Sleep(5);
		}
		return true;
	}

	public static string Output(Action action)
	{
		TextWriter original = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(original);
		}
		return writer.ToString();
	}

	public static GameObject MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}
}
