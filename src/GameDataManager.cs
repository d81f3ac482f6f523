using System.Collections.Generic;
using UnityEngine;

// Each sheet is the file Resources/Data/<file>/<sheet>.txt.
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
		LoadTable(DataFileName.EQUIPMENT, DataSheetName.SHOP_ITEMS);
	}

	public GameDataTable GetGameDataTable(string file, string sheet)
	{
		GameDataTable table;
		mTables.TryGetValue(file + "/" + sheet, out table);
		return table;
	}

	private void LoadTable(string file, string sheet)
	{
		TextAsset asset = Resources.Load("Data/" + file + "/" + sheet) as TextAsset;
		if (asset != null)
		{
			mTables[file + "/" + sheet] = new GameDataTable(asset.text);
		}
	}
}
