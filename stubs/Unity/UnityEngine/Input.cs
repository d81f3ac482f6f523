// Stands in for UnityEngine.Input: keys and joysticks as the host sets them for a frame through UnityStandIn.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static string[] mJoystickNames = new string[0];
		internal static HashSet<KeyCode> mKeysDown = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> mKeysUp = new HashSet<KeyCode>();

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
			return mKeysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return mKeysUp.Contains(key);
		}

		internal static void EndFrame()
		{
			mKeysUp = mKeysDown;
			mKeysDown = new HashSet<KeyCode>();
		}

		internal static void Clear()
		{
			mJoystickNames = new string[0];
			mKeysDown.Clear();
			mKeysUp.Clear();
		}
	}
}
