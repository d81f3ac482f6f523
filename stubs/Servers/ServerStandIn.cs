// Stands in for the game's whole server side on 127.0.0.1: starts and stops the login, void, friend and game servers over one shared account store.
using System;

public static class ServerStandIn
{
	public const string HOST = "127.0.0.1";
	public const int LOGIN_PORT = 8080;
	public const int VOID_PORT = 8081;
	public const int FRIEND_PORT = 8082;
	public const int GAME_PORT = GameServer.PORT;

	public static Accounts Accounts;
	public static LoginServer Login;
	public static VoidServer Void;
	public static FriendServer Friend;
	public static GameServer Game;

	public static void StartAll()
	{
		Accounts = new Accounts();
		Login = new LoginServer(Accounts);
		Void = new VoidServer(Accounts);
		Friend = new FriendServer(Accounts);
		Game = new GameServer();
		Game.Accounts = Accounts;
		Login.Start(LOGIN_PORT);
		Void.Start(VOID_PORT);
		Friend.Start(FRIEND_PORT);
		Game.Start(GAME_PORT);
	}

	public static void StopAll()
	{
		Login.Stop();
		Void.Stop();
		Friend.Stop();
		Game.Stop();
	}
}
