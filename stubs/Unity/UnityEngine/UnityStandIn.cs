// Stand-in only (not Unity): what the host and tests use to play the engine's part — frames, prefabs, scenes, input, settings.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class UnityStandIn
	{
		private static Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();
		private static Dictionary<string, Action> mScenes = new Dictionary<string, Action>();

		/// <summary>Exceptions thrown by scripts (messages, coroutines, Invoke, SendMessage); each is also logged, as Unity's console does.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>Application.persistentDataPath; default ~/.local/share/Game.</summary>
		public static string PersistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Game");

		/// <summary>Application.platform; default Android.</summary>
		public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; set; }

		/// <summary>Where Resources.Load finds data files; default the Resources folder beside the program.</summary>
		public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>The root objects of the scene, in creation order.</summary>
		public static GameObject[] SceneRoots
		{
			get { return StandInScene.Roots().ToArray(); }
		}

		/// <summary>Runs one frame: time advances by dt; pending Starts; Update; coroutines and Invoke timers; LateUpdate; triggers; OnWillRenderObject; end-of-frame coroutines, destroys and a pending LoadLevel; one-frame input is cleared.</summary>
		public static void Frame(float dt)
		{
			Time.Advance(dt);
			StandInScene.RunStarts();
			StandInScene.RunMessage("Update");
			StandInScheduler.Step();
			StandInScene.RunMessage("LateUpdate");
			StandInTriggers.Step();
			StandInScene.RunWillRender();
			StandInScheduler.EndOfFrame();
			StandInScene.EndOfFrame();
			Input.EndFrame();
		}

		/// <summary>Makes Resources.Load(path) return this prefab.</summary>
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			mPrefabs[path] = prefab;
		}

		/// <summary>A GameObject held outside the scene: no messages, not found by Find. Parent children to it before adding their components; Instantiate gives a scene copy.</summary>
		public static GameObject CreatePrefab(string name)
		{
			GameObject prefab = new GameObject(name);
			StandInScene.SetInScene(prefab, false);
			return prefab;
		}

		/// <summary>Application.LoadLevel(name) calls build at the end of the frame, after destroying what is not DontDestroyOnLoad; Awake and OnEnable run once build has returned, then OnLevelWasLoaded(the scene's registration index) on every active script.</summary>
		public static void RegisterScene(string name, Action build)
		{
			mScenes[name] = build;
		}

		/// <summary>Declares a layer name for LayerMask.NameToLayer.</summary>
		public static void RegisterLayer(string name, int layer)
		{
			LayerMask.mLayers[name] = layer;
		}

		/// <summary>The names Input.GetJoystickNames returns.</summary>
		public static void SetJoysticks(params string[] names)
		{
			Input.mJoystickNames = names;
		}

		/// <summary>The key is down (GetKeyDown, GetKey) during the next frame, and up (GetKeyUp) during the one after.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.Hold(key, 1);
		}

		/// <summary>The key is down (GetKeyDown) during the next frame, held (GetKey) for that many frames, and up (GetKeyUp) during the one after.</summary>
		public static void HoldKey(KeyCode key, int frames)
		{
			Input.Hold(key, frames);
		}

		/// <summary>For tests: destroys every scene object; clears prefabs, scenes, loaded resources, PlayerPrefs, time, input, layers, exceptions; Platform back to Android, QuitRequested false.</summary>
		public static void Reset()
		{
			StandInScene.Clear();
			StandInScheduler.Clear();
			StandInTriggers.Clear();
			mPrefabs.Clear();
			mScenes.Clear();
			Resources.mLoaded.Clear();
			PlayerPrefs.Clear();
			Time.Clear();
			Input.Clear();
			LayerMask.mLayers = LayerMask.BuiltInLayers();
			Application.mLoadedLevelName = "";
			Exceptions.Clear();
			Platform = RuntimePlatform.Android;
			QuitRequested = false;
		}

		internal static GameObject Prefab(string path)
		{
			GameObject prefab;
			return mPrefabs.TryGetValue(path, out prefab) && prefab ? prefab : null;
		}

		internal static int SceneIndex(string name)
		{
			return new List<string>(mScenes.Keys).IndexOf(name);
		}

		internal static Action SceneBuilder(string name)
		{
			Action build;
			return mScenes.TryGetValue(name, out build) ? build : null;
		}

		internal static void ReportException(Exception e)
		{
			Exceptions.Add(e);
			string trace = e.StackTrace ?? "";
			int cut = trace.IndexOf("   at InvokeStub_");
			if (cut < 0)
			{
				cut = trace.IndexOf("   at System.Reflection.");
			}
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + (cut < 0 ? trace : trace.Substring(0, cut)).TrimEnd());
		}
	}
}
