/*
 * Saves the plain-typed fields of a UserState as text and restores them, by reflection. Write
 * emits each instance field, public or not, that is neither NotSerialized nor readonly and has a
 * plain type, and then END. Read sets the named fields on an existing object and succeeds only on
 * reaching END. Reset copies those same fields, plain or not, from a new UserState. Format and
 * Parse must stay mirror images, or a saved value will not read back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

// The save: one "fieldName=value" line per UserState field of a plain type (string, number, bool, enum, DateTime as ticks), then "END".
public static class UserStateFile
{
	public const string FILE_NAME = "userstate.txt";

	private const string END = "END";
	/// <summary>
	/// Marks a null string. A real string made of a backslash and 0 is written as three characters,
	/// so it cannot collide with this marker.
	/// </summary>
	private const string NULL_STRING = "\\0";
	private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static void Reset(UserState user)
	{
		UserState fresh = new UserState();
		foreach (FieldInfo field in GetFields())
		{
			field.SetValue(user, field.GetValue(fresh));
		}
	}

	public static void Write(UserState user, TextWriter writer)
	{
		foreach (FieldInfo field in GetFields())
		{
			if (IsSaved(field))
			{
				writer.WriteLine(field.Name + "=" + Format(field.GetValue(user)));
			}
		}
		writer.WriteLine(END);
	}

	/// <summary>
	/// A false result can leave the fields read before the bad line already set, because the
	/// caller's object is not restored.
	/// </summary>
	public static bool Read(UserState user, TextReader reader)
	{
		string line;
		while ((line = reader.ReadLine()) != null)
		{
			if (line == END)
			{
				return true;
			}
			int split = line.IndexOf('=');
			if (split < 0)
			{
				return false;
			}
			FieldInfo field = typeof(UserState).GetField(line.Substring(0, split), FIELDS);
			if (field == null || IsSessionOnly(field) || !IsSaved(field))
			{
				return false;
			}
			field.SetValue(user, Parse(field.FieldType, line.Substring(split + 1)));
		}
		return false;
	}

	private static FieldInfo[] GetFields()
	{
		return Array.FindAll(typeof(UserState).GetFields(FIELDS), f => !IsSessionOnly(f) && !f.IsInitOnly);
	}

	private static bool IsSessionOnly(FieldInfo field)
	{
		return (field.Attributes & FieldAttributes.NotSerialized) != 0;
	}

	private static bool IsSaved(FieldInfo field)
	{
		Type type = field.FieldType;
		return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime);
	}

	private static string Format(object value)
	{
		if (value == null)
		{
			return NULL_STRING;
		}
		if (value is string)
		{
			// The backslash is doubled first so the escapes added for line breaks stay distinct,
			// since a raw line break would end the record.
			return ((string)value).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");
		}
		if (value is DateTime)
		{
			return ((DateTime)value).Ticks.ToString(CultureInfo.InvariantCulture);
		}
		if (value is float)
		{
			// The R format makes float and double values round-trip exactly.
			return ((float)value).ToString("R", CultureInfo.InvariantCulture);
		}
		if (value is double)
		{
			return ((double)value).ToString("R", CultureInfo.InvariantCulture);
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	private static object Parse(Type type, string text)
	{
		if (type == typeof(string))
		{
			return text == NULL_STRING ? null : Unescape(text);
		}
		if (type == typeof(DateTime))
		{
			return new DateTime(long.Parse(text, CultureInfo.InvariantCulture));
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, text);
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	private static string Unescape(string text)
	{
		StringBuilder builder = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '\\' && i + 1 < text.Length)
			{
				i++;
				// Any other escaped character stands for itself, so a doubled backslash gives one
				// backslash; a lone trailing backslash is kept as it is.
				c = text[i] == 'n' ? '\n' : text[i] == 'r' ? '\r' : text[i];
			}
			builder.Append(c);
		}
		return builder.ToString();
	}
}
