// Stands in for one account record of the game's login server.
using System;

public class Account
{
	public int UserId;
	public string Email = "";
	public string Name = "";
	public string Password = "";
	public string Udid = "";
	public bool Registered;
	public bool FirstIapReported;
	public DateTime LastLogin = DateTime.Now;
}
