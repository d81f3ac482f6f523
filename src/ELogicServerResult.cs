// The result byte that starts the game server's replies to the role login and the save upload.
public enum ELogicServerResult
{
	OK = 0,
	LOGIN_FAILED = 1,
	SAVE_DATA_INVALID = 2
}
