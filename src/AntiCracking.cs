using System;
using System.Text;

// Keeps a number in memory as text XOR-ed with the key and Base64-coded, so it is not found as a plain int.
public static class AntiCracking
{
	public static string CryptBufferStr(int value, string key)
	{
		return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(value.ToString()), key));
	}

	public static int DecryptBufferStr(string data, string key)
	{
		return int.Parse(Encoding.UTF8.GetString(Xor(Convert.FromBase64String(data), key)));
	}

	private static byte[] Xor(byte[] bytes, string key)
	{
		byte[] keyBytes = Encoding.UTF8.GetBytes(key);
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] ^= keyBytes[i % keyBytes.Length];
		}
		return bytes;
	}
}
