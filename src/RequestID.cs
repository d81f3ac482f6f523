public static class RequestID
{
	public const int ROLE_LOGIN = 12;
	public const int UPLOAD_DATA = 14;
	public const int PLAYER_RENAME = 160;
	public const int PLAYER_GET_ON_VEHICLE = 118;
	public const int VEHICLE_GET_OFF = 119;
}
