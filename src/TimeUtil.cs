using System;

// Server times are UTC DateTime ticks.
public static class TimeUtil
{
	public static DateTime ConvertServerTicksToLocalTime(long ticks)
	{
		return new DateTime(ticks, DateTimeKind.Utc).ToLocalTime();
	}
}
