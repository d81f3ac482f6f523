/*
 * The constructor removes carriage returns, drops the header line and any blank lines, and splits
 * each remaining line on tabs. Getters read by row and column; a column past a row's end reads as
 * an empty string, which GetInt and GetFloat fail to parse. Numbers use the invariant culture, so
 * "1.5" parses with a dot on any device locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

// One sheet: tab-separated text, a header line of column names, then one row a line.
public class GameDataTable
{
	private List<string[]> mRows = new List<string[]>();

	public GameDataTable(string text)
	{
		string[] lines = text.Replace("\r", "").Split('\n');
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Length > 0)
			{
				mRows.Add(lines[i].Split('\t'));
			}
		}
	}

	public int Count
	{
		get { return mRows.Count; }
	}

	public string GetString(int row, int col)
	{
		string[] cells = mRows[row];
		return col < cells.Length ? cells[col] : string.Empty;
	}

	public int GetInt(int row, int col)
	{
		return int.Parse(GetString(row, col), CultureInfo.InvariantCulture);
	}

	public float GetFloat(int row, int col)
	{
		return float.Parse(GetString(row, col), CultureInfo.InvariantCulture);
	}

	public bool GetBoolean(int row, int col)
	{
		string value = GetString(row, col);
		// True only for "1" or "true" in any letter case; "yes" or "0" give false.
		return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
	}
}
