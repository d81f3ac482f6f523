/// <summary>
/// Numeric ids that each request puts in requestID so the game server can tell requests apart. The
/// values are not in order and none repeats, so a new id must differ from every one listed here.
/// </summary>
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
	public const int ROOM_TIME_SYNC = 13;
	public const int GET_SCENE_STATE = 101;
	public const int LEAVE_ROOM = 102;
	public const int NEW_PLAYER = 103;
	public const int PLAYER_HIT_PLAYER = 115;
	public const int PLAYER_REBIRTH = 116;
	public const int CHANGE_POINT_CONTROLLER = 140;
	public const int BLACKHOLE = 173;
	public const int SW_VOID_SHIELD_STATE = 174;
}
