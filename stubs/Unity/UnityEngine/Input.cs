// Stands in for UnityEngine.Input: keys and joysticks as the host sets them for a frame or holds them for several through UnityStandIn.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Hold marks a key down for one frame and pressed for a count of frames; EndFrame counts down
	/// and reports expired keys as up.
	/// </summary>
	public static class Input
	{
		internal static string[] mJoystickNames = new string[0];
		internal static HashSet<KeyCode> mKeysDown = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> mKeysUp = new HashSet<KeyCode>();
		internal static Dictionary<KeyCode, int> mHeldFrames = new Dictionary<KeyCode, int>();

		public static string[] GetJoystickNames()
		{
			return (string[])mJoystickNames.Clone();
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return mKeysDown.Contains(key);
		}

		public static bool GetKey(KeyCode key)
		{
			return mHeldFrames.ContainsKey(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return mKeysUp.Contains(key);
		}

		internal static void Hold(KeyCode key, int frames)
		{
			mKeysDown.Add(key);
			mHeldFrames[key] = frames;
		}

		internal static void EndFrame()
		{
			mKeysUp = new HashSet<KeyCode>();
			foreach (KeyCode key in new List<KeyCode>(mHeldFrames.Keys))
			{
				if (--mHeldFrames[key] <= 0)
				{
					mHeldFrames.Remove(key);
					mKeysUp.Add(key);
				}
			}
			mKeysDown.Clear();
		}

		internal static void Clear()
		{
			mJoystickNames = new string[0];
			mKeysDown.Clear();
			mKeysUp.Clear();
			mHeldFrames.Clear();
		}
	}
}
