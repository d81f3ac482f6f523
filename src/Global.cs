public static class Global
{
	public const float MAX_LOGIN_WAITING_TIME = 20f;
	public static bool ENABLE_IAP = true;
}
