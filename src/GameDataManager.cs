/*
 * Tables are cached under the key "file/sheet", and Init empties the cache so sheets load again. A
 * missing resource returns null and is not cached, so each later request tries to load it again.
 */
using System.Collections.Generic;
using UnityEngine;

// Each sheet is the file Resources/Data/<file>/<sheet>.txt, read when first asked for after Init.
public class GameDataManager
{
	private static GameDataManager mInstance = new GameDataManager();

	private Dictionary<string, GameDataTable> mTables = new Dictionary<string, GameDataTable>();

	public static GameDataManager GetInstance()
	{
		return mInstance;
	}

	public void Init()
	{
		mTables.Clear();
	}

	public GameDataTable GetGameDataTable(string file, string sheet)
	{
		string key = file + "/" + sheet;
		GameDataTable table;
		if (!mTables.TryGetValue(key, out table))
		{
			TextAsset asset = Resources.Load("Data/" + key) as TextAsset;
			if (asset != null)
			{
				table = mTables[key] = new GameDataTable(asset.text);
			}
		}
		return table;
	}
}
