// Stands in for the game's void (battle-mode) server: the account pass and the client's exception reports.
using System;
using System.Collections.Generic;

public class VoidServer : HttpStandIn
{
	public List<string> Exceptions = new List<string>();

	public VoidServer(Accounts accounts) : base(accounts)
	{
	}

	protected override BytesBuffer Answer(string path, Dictionary<string, string> query, byte[] body)
	{
		switch (path)
		{
			case "/Sw2/SwVoidAccountPass":
				return Code(mAccounts.FindById(Number(query, "userId")) != null ? SwErrorCode.SUCCESS : SwErrorCode.ACCOUNT_NOT_EXIST);
			case "/Sw2/SwHandlerException":
				BytesBuffer report = new BytesBuffer(body);
				int accountId = report.ReadInt();
				Exceptions.Add(accountId + ": " + report.ReadStringShortLength());
				return new BytesBuffer();
		}
		return null;
	}
}
