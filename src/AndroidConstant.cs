public static class AndroidConstant
{
	public enum Version
	{
		GooglePlay,
		Kindle
	}

	public static Version version = Version.GooglePlay;

	public static bool isFacebook()
	{
		return false;
	}
}
