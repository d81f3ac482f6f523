/*
 * GetString loads its tables lazily. The English table loads on first use, and the current one
 * loads whenever currentLanguage differs from the last language loaded, so assigning that public
 * field is enough to switch languages. A lookup tries the current table, then English, then
 * returns the key unchanged. The params overload passes the found text to string.Format.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Strings per language from Resources/Localization/<Language>.txt, one "KEY=value" a line; a language without its file, and any missing key, falls back to English.
public class LocalizationManager
{
	private static LocalizationManager mInstance = new LocalizationManager();

	private Dictionary<string, string> mEnglish;
	private Dictionary<string, string> mStrings;
	private EUserLanguage mLoadedLanguage;

	public EUserLanguage currentLanguage = EUserLanguage.NOT_DEFINE;

	public static LocalizationManager GetInstance()
	{
		return mInstance;
	}

	public string GetString(string key)
	{
		if (mEnglish == null)
		{
			// If the English file is absent, the table is empty, so lookups end by returning the
			// key.
			mEnglish = LoadStrings(EUserLanguage.ENGLISH) ?? new Dictionary<string, string>();
		}
		if (mStrings == null || mLoadedLanguage != currentLanguage)
		{
			mLoadedLanguage = currentLanguage;
			mStrings = LoadStrings(currentLanguage) ?? mEnglish;
		}
		string value;
		if (mStrings.TryGetValue(key, out value) || mEnglish.TryGetValue(key, out value))
		{
			return value;
		}
		return key;
	}

	public string GetString(string key, params object[] args)
	{
		return string.Format(GetString(key), args);
	}

	private static Dictionary<string, string> LoadStrings(EUserLanguage language)
	{
		TextAsset asset = Resources.Load("Localization/" + GetFileName(language)) as TextAsset;
		if (asset == null)
		{
			return null;
		}
		Dictionary<string, string> strings = new Dictionary<string, string>();
		foreach (string line in asset.text.Split('\n'))
		{
			int split = line.IndexOf('=');
			// A split above zero skips lines with no '=' and lines that start with one, so no key
			// is ever empty. A later duplicate key overwrites an earlier one, and only the first
			// '=' splits, so "A=b=c" maps A to "b=c".
			if (split > 0)
			{
				// TrimEnd removes the carriage return that CRLF line ends leave after splitting on
				// '\n'.
				strings[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
			}
		}
		return strings;
	}

	private static string GetFileName(EUserLanguage language)
	{
		switch (language)
		{
			case EUserLanguage.CHINESE_SIMPLIFIED: return "ChineseSimplified";
			case EUserLanguage.CHINESE_TRADITIONAL: return "ChineseTraditional";
			case EUserLanguage.FRENCH: return "French";
			case EUserLanguage.GERMAN: return "German";
			case EUserLanguage.KOREAN: return "Korean";
			case EUserLanguage.SPANISH: return "Spanish";
			case EUserLanguage.JAPANESE: return "Japanese";
			case EUserLanguage.RUSSIAN: return "Russian";
			// NOT_DEFINE and any other unlisted language load the English file.
			default: return "English";
		}
	}
}
