using System;

public class Lobby
{
	private static Lobby mInstance = new Lobby();

	public static Lobby GetInstance() { return mInstance; }

	// Account of this session
	private string mUserName;
	private DateTime mLoginTime;
	public string GetUserName() { return mUserName; }
	public void SetUserName(string userName) { mUserName = userName; }
	public DateTime GetLoginTime() { return mLoginTime; }
	public void SetLoginTime(DateTime loginTime) { mLoginTime = loginTime; }
	public ServerType CurrentServerType { get; set; }

	// Room
	private int mCurrentRoomID = -1;
	private int mChannelID;
	public bool IsMasterPlayer { get; set; }
	public bool FirstBossChallenge { get; set; }
	public void SetCurrentRoomID(int roomID) { mCurrentRoomID = roomID; }
	public int GetChannelID() { return mChannelID; }
	// The player's channel on the game server is its online user id.
	public void SetChannelID(int channelID) { mChannelID = channelID; }
}
