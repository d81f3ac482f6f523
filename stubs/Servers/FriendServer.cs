// Stands in for the game's friend server: the /Sw2/SwFriend… paths, answered from the accounts, friend links and invitations in memory.
using System;
using System.Collections.Generic;

public class FriendServer : HttpStandIn
{
	public FriendServer(Accounts accounts) : base(accounts)
	{
	}

	protected override BytesBuffer Answer(string path, Dictionary<string, string> query, byte[] body)
	{
		Account user = mAccounts.FindById(Number(query, "userId"));
		if (user == null)
		{
			return Code(SwErrorCode.ACCOUNT_NOT_EXIST);
		}
		int friendId = Number(query, "friendId");
		switch (path)
		{
			case "/Sw2/SwFriendGet":
				return Get(user);
			case "/Sw2/SwFriendAdd":
				return Add(user, mAccounts.FindById(friendId));
			case "/Sw2/SwFriendAccept":
				return Accept(user, mAccounts.FindById(friendId));
			case "/Sw2/SwFriendIgnore":
				return Code(mAccounts.RemoveInvite(friendId, user.UserId) ? SwErrorCode.SUCCESS : SwErrorCode.FRIEND_NOT_EXIST);
			case "/Sw2/SwFriendRemove":
				return Code(mAccounts.RemoveFriends(user.UserId, friendId) ? SwErrorCode.SUCCESS : SwErrorCode.FRIEND_NOT_EXIST);
			case "/Sw2/SwFriendRename":
				user.Name = Text(query, "userName");
				return Code(SwErrorCode.SUCCESS);
			// A player found by name gets the invitation, as FriendAdd does by id.
			case "/Sw2/SwFriendSearch":
				return Add(user, mAccounts.FindByName(Text(query, "friendName")));
		}
		return null;
	}

	private BytesBuffer Get(Account user)
	{
		List<Account> friends = mAccounts.GetFriends(user.UserId);
		List<Account> inviters = mAccounts.GetInviters(user.UserId);
		BytesBuffer bb = Code(SwErrorCode.SUCCESS);
		bb.AddByte((byte)friends.Count);
		foreach (Account friend in friends)
		{
			WriteFullRecord(bb, friend);
		}
		bb.AddByte((byte)inviters.Count);
		foreach (Account inviter in inviters)
		{
			WriteInviteRecord(bb, inviter);
		}
		return bb;
	}

	private BytesBuffer Add(Account user, Account friend)
	{
		if (friend == null || friend == user)
		{
			return Code(SwErrorCode.ACCOUNT_NOT_EXIST);
		}
		if (mAccounts.AreFriends(user.UserId, friend.UserId))
		{
			return Code(SwErrorCode.FRIEND_EXIST);
		}
		mAccounts.Invite(user.UserId, friend.UserId);
		return Code(SwErrorCode.SUCCESS);
	}

	private BytesBuffer Accept(Account user, Account friend)
	{
		if (friend == null || !mAccounts.RemoveInvite(friend.UserId, user.UserId))
		{
			return Code(SwErrorCode.FRIEND_NOT_EXIST);
		}
		mAccounts.AddFriends(user.UserId, friend.UserId);
		BytesBuffer bb = Code(SwErrorCode.SUCCESS);
		WriteFullRecord(bb, friend);
		return bb;
	}

	private static void WriteInviteRecord(BytesBuffer bb, Account account)
	{
		bb.AddInt(account.UserId);
		bb.AddStringShortLength(account.Name);
		bb.AddInt(0);
		bb.AddByte(0);
		bb.AddByte((byte)FriendType.Invalid);
		bb.AddLong(0);
		bb.AddStringShortLength("");
		bb.AddByte(0);
		bb.AddByte(0);
	}

	private static void WriteFullRecord(BytesBuffer bb, Account account)
	{
		WriteInviteRecord(bb, account);
		bb.AddByte(0);
		bb.AddInt(0);
		bb.AddInt(0);
		bb.AddInt(0);
		bb.AddInt(0);
		bb.AddInt(0);
		bb.AddLong(account.LastLogin.ToUniversalTime().Ticks);
		// Customize record: void id 0 (so no void record follows), no perks, no killstreaks; then an empty achievement block.
		bb.AddInt(0);
		bb.AddByte(0);
		bb.AddByte(0);
		bb.AddBytesBuffer(new BytesBuffer());
	}
}
