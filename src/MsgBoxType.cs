// Used by the login requests both as a box flag and as a box id. The ids reach MainMenu2DScript, so the
// failure ids equal its login-failure ids; DOWNLOAD_APP is the id the requests send for a version mismatch.
public enum MsgBoxType
{
	CONFIRM = (int)UIMsg.UIMsgBoxFlag.ConfirmThenClose,
	SEARCH_FRIENDS = (int)UIMsg.UIMsgBoxFlag.ConfirmThenClose,
	LOGIN = (int)UIMsg.UIMsgBoxFlag.Cancel,
	CONNECTING = (int)UIMsg.UIMsgBoxFlag.Cancel,
	DOWNLOAD_APP = 16,
	CONFIRM_QUIT = (int)UIMsgEventID.EID_LOGINFAIL,
	QUIT = (int)UIMsgEventID.EID_OFFLINE_MODE,
	SAFE_QUIT = (int)UIMsgEventID.EID_LOGINLOGICSERVERFAIL
}
