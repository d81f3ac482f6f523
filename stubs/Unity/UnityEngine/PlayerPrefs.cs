// Stands in for UnityEngine.PlayerPrefs: small settings kept in memory while the program runs.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> mValues = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return mValues.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return mValues.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return mValues.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			mValues[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			mValues[key] = value;
		}

		public static void SetString(string key, string value)
		{
			mValues[key] = value;
		}

		public static bool HasKey(string key)
		{
			return mValues.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			mValues.Remove(key);
		}

		/// <summary>
		/// Save writes nothing in this stub, so values last only while the program runs, unlike
		/// Unity, which writes the preferences to persistent storage.
		/// </summary>
		public static void Save()
		{
		}

		internal static void Clear()
		{
			mValues.Clear();
		}
	}
}
