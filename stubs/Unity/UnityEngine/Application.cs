// Stands in for UnityEngine.Application: level loading, the data folder, the platform and quitting.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Records level loads and quit requests, prints URLs, and creates the data folder whenever its
	/// path is read.
	/// </summary>
	public static class Application
	{
		internal static string mLoadedLevelName = "";

		public static string loadedLevelName
		{
			get { return mLoadedLevelName; }
		}

		public static void LoadLevel(string name)
		{
			StandInScene.mPendingLevel = name;
		}

		public static string persistentDataPath
		{
			get
			{
				string path = UnityStandIn.PersistentDataPath;
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static RuntimePlatform platform
		{
			get { return UnityStandIn.Platform; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			UnityStandIn.QuitRequested = true;
		}
	}
}
