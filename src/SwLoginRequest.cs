/*
 * Supplies the login server's address to requests, read from the Settings text asset on first use
 * and then cached. It also reports the Unity platform, device model and operating system.
 */
using UnityEngine;

// A call to the login server, whose host:port is LOGIN_SERVER_ADDRESS in Resources/Settings.txt.
public class SwLoginRequest : WWWRequest
{
	private static string mLoginServerAddress;

	public static string LOGIN_SERVER_ADDRESS
	{
		get
		{
			if (mLoginServerAddress == null)
			{
				TextAsset settings = Resources.Load("Settings") as TextAsset;
				foreach (string line in settings.text.Split('\n'))
				{
					int equals = line.IndexOf('=');
					// A line counts only when its text before the first '=' trims to the key. A
					// later matching line overrides an earlier one. If no line matches, the
					// address stays null and the asset is read again on the next get.
					if (equals > 0 && line.Substring(0, equals).Trim() == "LOGIN_SERVER_ADDRESS")
					{
						mLoginServerAddress = line.Substring(equals + 1).Trim();
					}
				}
			}
			return mLoginServerAddress;
		}
	}

	protected RuntimePlatform Platform
	{
		get { return Application.platform; }
	}

	protected string Device
	{
		get { return SystemInfo.deviceModel; }
	}

	protected string OS
	{
		get { return SystemInfo.operatingSystem; }
	}
}
