// Stands in for the servers' shared store: the accounts, friend links and invitations, in memory while the servers run.
using System;
using System.Collections.Generic;

public class Accounts
{
	private List<Account> mAccounts = new List<Account>();
	private HashSet<long> mFriendLinks = new HashSet<long>();
	private List<int[]> mInvites = new List<int[]>();
	private int mNextUserId = 10001;

	public Account Add(string email, string name, string password, string udid)
	{
		lock (this)
		{
			Account account = Create(udid);
			account.Email = email;
			account.Name = name;
			account.Password = password;
			account.Registered = true;
			return account;
		}
	}

	public Account AddGuest(string udid)
	{
		lock (this)
		{
			Account account = Create(udid);
			account.Name = "Guest" + account.UserId;
			return account;
		}
	}

	private Account Create(string udid)
	{
		Account account = new Account();
		account.UserId = mNextUserId++;
		account.Udid = udid;
		mAccounts.Add(account);
		return account;
	}

	public Account FindById(int userId)
	{
		lock (this)
		{
			return mAccounts.Find(a => a.UserId == userId);
		}
	}

	public Account FindByEmail(string email)
	{
		lock (this)
		{
			return mAccounts.Find(a => a.Registered && string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));
		}
	}

	public Account FindByName(string name)
	{
		lock (this)
		{
			return mAccounts.Find(a => a.Name == name);
		}
	}

	public Account FindRegisteredByUdid(string udid)
	{
		lock (this)
		{
			return mAccounts.FindLast(a => a.Registered && a.Udid == udid);
		}
	}

	public Account FindGuestByUdid(string udid)
	{
		lock (this)
		{
			return mAccounts.FindLast(a => !a.Registered && a.Udid == udid);
		}
	}

	public void Invite(int fromUserId, int toUserId)
	{
		lock (this)
		{
			if (FindInvite(fromUserId, toUserId) == null)
			{
				mInvites.Add(new int[] { fromUserId, toUserId });
			}
		}
	}

	public bool RemoveInvite(int fromUserId, int toUserId)
	{
		lock (this)
		{
			return mInvites.Remove(FindInvite(fromUserId, toUserId));
		}
	}

	private int[] FindInvite(int fromUserId, int toUserId)
	{
		return mInvites.Find(i => i[0] == fromUserId && i[1] == toUserId);
	}

	public List<Account> GetInviters(int userId)
	{
		lock (this)
		{
			List<Account> inviters = new List<Account>();
			foreach (int[] invite in mInvites)
			{
				if (invite[1] == userId)
				{
					inviters.Add(FindById(invite[0]));
				}
			}
			return inviters;
		}
	}

	public void AddFriends(int userId, int friendId)
	{
		lock (this)
		{
			mFriendLinks.Add(Link(userId, friendId));
		}
	}

	public bool RemoveFriends(int userId, int friendId)
	{
		lock (this)
		{
			return mFriendLinks.Remove(Link(userId, friendId));
		}
	}

	public bool AreFriends(int userId, int friendId)
	{
		lock (this)
		{
			return mFriendLinks.Contains(Link(userId, friendId));
		}
	}

	public List<Account> GetFriends(int userId)
	{
		lock (this)
		{
			return mAccounts.FindAll(a => a.UserId != userId && mFriendLinks.Contains(Link(userId, a.UserId)));
		}
	}

	private static long Link(int a, int b)
	{
		return ((long)Math.Min(a, b) << 32) | (uint)Math.Max(a, b);
	}
}
