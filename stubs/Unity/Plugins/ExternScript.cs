// Stands in for the native bridge that reports device settings.
using System.Globalization;

public static class ExternScript
{
	public static string GetCurrentLanguage()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		if (culture.Name == "")
		{
			return "en-US";
		}
		if (culture.Parent.Name == "zh-Hans")
		{
			return culture.Parent.Name;
		}
		return culture.Name;
	}
}
