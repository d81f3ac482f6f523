/*
 * Restores in-app products through AndroidIAPPluginScript.ReportRestored and measures the mithril
 * each id adds to the user state, including the value written to the save. The product ids come
 * from the string literals in IAPRestoreScript.RestoreIAPContent. Tests pick them by position and
 * check only their endings.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class IAPRestoreTests
{
	// The product ids the restore compares with, read from its compiled code (ldstr tokens) so no file here spells them out.
	private static List<string> ProductIds()
	{
		// The scan looks for an ldstr opcode (0x72) followed by a four-byte little-endian token
		// whose top byte, 0x70, marks a user string. The token is then resolved to its literal.
		MethodInfo method = typeof(IAPRestoreScript).GetMethod("RestoreIAPContent");
		byte[] il = method.GetMethodBody().GetILAsByteArray();
		List<string> ids = new List<string>();
		// Stopping at i + 4 < length keeps all four token bytes inside the array.
		for (int i = 0; i + 4 < il.Length; i++)
		{
			if (il[i] == 0x72 && il[i + 4] == 0x70)
			{
				string literal = method.Module.ResolveString(System.BitConverter.ToInt32(il, i + 1));
				// Literals that contain a space are skipped, so only the product ids remain, in
				// the order they appear in the method; the tests rely on that order through
				// indexes 0 and 1.
				if (!literal.Contains(" "))
				{
					ids.Add(literal);
				}
			}
		}
		return ids;
	}

	private static int Restore(string productId)
	{
		// Restore returns the change in mithril, so an id that delivers nothing gives 0.
		int mithril = GameApp.GetInstance().GetUserState().GetMithril();
		AndroidIAPPluginScript.ReportRestored(productId);
		return GameApp.GetInstance().GetUserState().GetMithril() - mithril;
	}

	[Fact]
	public void ARestoredRookiePackIsDeliveredAndSaved()
	{
		Play.StartMenu("mMithril=5");
		string rookie = ProductIds()[0];
		Assert.EndsWith(".rookie099", rookie);
		Assert.Equal(100, Restore(rookie));
		// Starting from 5, the rookie pack's 100 must also reach the save as 105.
		Assert.Contains("mMithril=105\n", System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME)));
	}

	[Fact]
	public void EachProductIdGivesItsOwnPackAndAnotherIdGivesNothing()
	{
		Play.StartMenu("");
		string sergeant = ProductIds()[1];
		Assert.EndsWith(".sergeant299", sergeant);
		Assert.Equal(330, Restore(sergeant));
		// Swapping in an id that the method does not compare against must add nothing.
		Assert.Equal(0, Restore(sergeant.Replace("sergeant299", "general999")));
	}
}
