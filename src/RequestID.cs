public static class RequestID
{
	public const int ROLE_LOGIN = 12;
	public const int UPLOAD_DATA = 14;
	public const int PLAYER_RENAME = 160;
	public const int PLAYER_GET_ON_VEHICLE = 118;
	public const int VEHICLE_GET_OFF = 119;
	public const int ENEMY_STATE = 170;
	public const int ENEMY_CHANGE_TARGET = 171;
	public const int BOSS_COOP = 172;
}
