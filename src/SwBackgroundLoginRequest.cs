/*
 * Asks the login server, by this device's udid, when the next background login is due. A reply
 * holds a seconds count after the error code only on success. On an error just the code is read,
 * and ProcessLogic changes nothing. On success ProcessLogic records now as the last login, stores
 * the interval in ticks and saves.
 */
using System;

public class SwBackgroundLoginRequest : SwLoginRequest
{
	protected int mReceiveNextLoginSeconds;

	protected override string GetUrl()
	{
		string udid = GameApp.GetInstance().UUID;
		mSign = Hash(udid);

		return "http://" + LOGIN_SERVER_ADDRESS + "/Sw2/SwBackgroundLogin" +
			"?udid=" + ToBase64String(udid) +
			"&ver=" + ToBase64String("120") +
			"&platform=" + ToBase64String(((int)Platform).ToString()) +
			"&test=" + mSign;
	}

	protected override void ReadData(BytesBuffer bb)
	{
		mReceiveErrorCode = bb.ReadInt();
		if (mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			mReceiveNextLoginSeconds = bb.ReadInt();
		}
	}

	public override void ProcessLogic()
	{
		if (mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			UserState user = GameApp.GetInstance().GetUserState();
			user.SetLastLoginTicks(DateTime.Now.Ticks);
			// For example, 3600 seconds becomes 36,000,000,000 ticks, since one tick is 100
			// nanoseconds.
			user.SetNextLoginInterval(TimeSpan.FromSeconds(mReceiveNextLoginSeconds).Ticks);
			GameApp.GetInstance().Save();
		}
	}
}
