// Result codes of the login, friend and void servers; a box shows code n as LOC_ERROR_CODE_n.
public static class SwErrorCode
{
	public const int SUCCESS = 0;
	public const int LOGIN_VERSION_MISMATCH = 101;
	public const int LOGIN_PASSWORD_INCORRECT = 102;
	public const int ACCOUNT_EMAIL_EXIST = 103;
	public const int ACCOUNT_EMAIL_INVALID = 104;
	public const int ACCOUNT_NAME_EXIST = 105;
	public const int ACCOUNT_NAME_INVALID = 106;
	public const int ACCOUNT_PASSWORD_INVALID = 107;
	public const int RENAME_NAME_EXIST = 108;
	public const int RENAME_NAME_INVALID = 109;
	public const int ACCOUNT_NOT_EXIST = 110;
	public const int FRIEND_NOT_EXIST = 111;
	public const int FRIEND_EXIST = 112;
}
