// Stands in for the game's login server: the /Sw2/SwAccount… paths, answered from the accounts in memory.
using System;
using System.Collections.Generic;

public class LoginServer : HttpStandIn
{
	public const string CLIENT_VERSION = "120";
	public const int NEXT_LOGIN_SECONDS = 86400;

	// The online mode its game server plays: the server type byte of the login reply.
	public Mode ServerMode = Mode.VS_KOTH;

	public LoginServer(Accounts accounts) : base(accounts)
	{
	}

	protected override BytesBuffer Answer(string path, Dictionary<string, string> query, byte[] body)
	{
		if (query.ContainsKey("ver") && Text(query, "ver") != CLIENT_VERSION)
		{
			return Code(SwErrorCode.LOGIN_VERSION_MISMATCH);
		}
		switch (path)
		{
			case "/Sw2/SwAccountNameCheck":
				return Code(CheckName(Text(query, "nickname")));
			case "/Sw2/SwAccountPasswordCheck":
				return Code(CheckPassword(Text(query, "pwd")));
			case "/Sw2/SwAccountEmailCheck":
				return Code(CheckEmail(Text(query, "email")));
			case "/Sw2/SwAccountRegister":
				return Register(Text(query, "email"), Text(query, "nickname"), Text(query, "pwd"), Text(query, "udid"));
			case "/Sw2/SwAccountBind":
				return Bind(Text(query, "email"), Text(query, "pwd"), Text(query, "udid"));
			case "/Sw2/SwAccountLogin":
				return Login(Text(query, "email"), Text(query, "pwd"), Text(query, "udid"));
			case "/Sw2/SwAccountUdidCheck":
				return CheckUdid(Text(query, "udid"));
			case "/Sw2/SwAccountRename":
				return Rename(Number(query, "userId"), Text(query, "nickname"));
			case "/Sw2/SwModifyPasswordRequest":
				return ModifyPassword(Number(query, "userId"));
			case "/Sw2/SwFirstIapSuccess":
				return FirstIapSuccess(Text(query, "udid"));
			case "/Sw2/SwBackgroundLogin":
				return BackgroundLogin(Text(query, "udid"));
		}
		return null;
	}

	private int CheckName(string name)
	{
		if (name.Length == 0)
		{
			return SwErrorCode.ACCOUNT_NAME_INVALID;
		}
		return mAccounts.FindByName(name) != null ? SwErrorCode.ACCOUNT_NAME_EXIST : SwErrorCode.SUCCESS;
	}

	private int CheckPassword(string password)
	{
		return password.Length == 0 ? SwErrorCode.ACCOUNT_PASSWORD_INVALID : SwErrorCode.SUCCESS;
	}

	private int CheckEmail(string email)
	{
		if (email.Length == 0)
		{
			return SwErrorCode.ACCOUNT_EMAIL_INVALID;
		}
		return mAccounts.FindByEmail(email) != null ? SwErrorCode.ACCOUNT_EMAIL_EXIST : SwErrorCode.SUCCESS;
	}

	private BytesBuffer Register(string email, string name, string password, string udid)
	{
		int code = CheckEmail(email);
		if (code == SwErrorCode.SUCCESS)
		{
			code = CheckName(name);
		}
		if (code == SwErrorCode.SUCCESS)
		{
			code = CheckPassword(password);
		}
		if (code != SwErrorCode.SUCCESS)
		{
			return Code(code);
		}
		return AccountReply(mAccounts.Add(email, name, password, udid));
	}

	private BytesBuffer Bind(string email, string password, string udid)
	{
		Account account = mAccounts.FindByEmail(email);
		if (account == null)
		{
			return Code(SwErrorCode.ACCOUNT_EMAIL_INVALID);
		}
		if (account.Password != password)
		{
			return Code(SwErrorCode.LOGIN_PASSWORD_INCORRECT);
		}
		account.Udid = udid;
		return AccountReply(account);
	}

	private static BytesBuffer AccountReply(Account account)
	{
		BytesBuffer bb = Code(SwErrorCode.SUCCESS);
		bb.AddStringShortLength(account.Email);
		bb.AddStringShortLength(account.Name);
		bb.AddStringShortLength(account.Password);
		bb.AddInt(account.UserId);
		return bb;
	}

	private BytesBuffer Login(string email, string password, string udid)
	{
		Account account;
		ELoginType loginType;
		if (email.Length == 0)
		{
			account = mAccounts.FindRegisteredByUdid(udid);
			loginType = ELoginType.SUCCESS_BIND;
			if (account == null)
			{
				account = mAccounts.FindGuestByUdid(udid) ?? mAccounts.AddGuest(udid);
				loginType = ELoginType.SUCCESS_ANONYMOUS;
			}
		}
		else
		{
			account = mAccounts.FindByEmail(email);
			loginType = ELoginType.SUCCESS_ONLINE;
			if (account == null)
			{
				return Code(SwErrorCode.ACCOUNT_EMAIL_INVALID);
			}
			if (account.Password != password)
			{
				return Code(SwErrorCode.LOGIN_PASSWORD_INCORRECT);
			}
		}
		account.LastLogin = DateTime.Now;
		BytesBuffer bb = Code(SwErrorCode.SUCCESS);
		bb.AddByte((byte)loginType);
		bb.AddInt(account.UserId);
		bb.AddStringShortLength(ServerStandIn.HOST);
		bb.AddShort((short)ServerStandIn.GAME_PORT);
		bb.AddShort((short)ServerStandIn.VOID_PORT);
		bb.AddShort((short)ServerStandIn.FRIEND_PORT);
		bb.AddStringShortLength(account.LastLogin.ToString("yyyy-MM-dd HH:mm:ss"));
		bb.AddInt(0);
		bb.AddInt(0);
		bb.AddInt(0);
		bb.AddInt(0);
		if (loginType == ELoginType.SUCCESS_ONLINE)
		{
			bb.AddStringShortLength(account.Name);
		}
		if (loginType == ELoginType.SUCCESS_BIND)
		{
			bb.AddStringShortLength(account.Email);
			bb.AddStringShortLength(account.Name);
			bb.AddStringShortLength(account.Password);
		}
		bb.AddInt(0);
		bb.AddByte((byte)ServerMode);
		bb.AddBool(false);
		return bb;
	}

	private BytesBuffer CheckUdid(string udid)
	{
		BytesBuffer bb = Code(SwErrorCode.SUCCESS);
		Account registered = mAccounts.FindRegisteredByUdid(udid);
		bb.AddBool(registered != null);
		if (registered != null)
		{
			bb.AddStringShortLength(registered.Email);
			bb.AddStringShortLength(registered.Name);
			return bb;
		}
		Account guest = mAccounts.FindGuestByUdid(udid);
		bb.AddBool(guest != null);
		if (guest != null)
		{
			bb.AddInt(guest.UserId);
		}
		return bb;
	}

	private BytesBuffer Rename(int userId, string name)
	{
		Account account = mAccounts.FindById(userId);
		if (account == null)
		{
			return Code(SwErrorCode.ACCOUNT_NOT_EXIST);
		}
		if (name.Length == 0)
		{
			return Code(SwErrorCode.RENAME_NAME_INVALID);
		}
		Account holder = mAccounts.FindByName(name);
		if (holder != null && holder != account)
		{
			return Code(SwErrorCode.RENAME_NAME_EXIST);
		}
		account.Name = name;
		BytesBuffer bb = Code(SwErrorCode.SUCCESS);
		bb.AddStringShortLength(name);
		return bb;
	}

	private BytesBuffer ModifyPassword(int userId)
	{
		Account account = mAccounts.FindById(userId);
		return Code(account != null && account.Registered ? SwErrorCode.SUCCESS : SwErrorCode.ACCOUNT_NOT_EXIST);
	}

	private BytesBuffer BackgroundLogin(string udid)
	{
		Account account = mAccounts.FindRegisteredByUdid(udid) ?? mAccounts.FindGuestByUdid(udid);
		if (account == null)
		{
			return Code(SwErrorCode.ACCOUNT_NOT_EXIST);
		}
		account.LastLogin = DateTime.Now;
		BytesBuffer bb = Code(SwErrorCode.SUCCESS);
		bb.AddInt(NEXT_LOGIN_SECONDS);
		return bb;
	}

	private BytesBuffer FirstIapSuccess(string udid)
	{
		Account account = mAccounts.FindRegisteredByUdid(udid) ?? mAccounts.FindGuestByUdid(udid);
		if (account == null)
		{
			return Code(SwErrorCode.ACCOUNT_NOT_EXIST);
		}
		account.FirstIapReported = true;
		return Code(SwErrorCode.SUCCESS);
	}
}
