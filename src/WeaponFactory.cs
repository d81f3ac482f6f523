using System;

public class WeaponFactory
{
	private static WeaponFactory mInstance = new WeaponFactory();

	public static WeaponFactory GetInstance()
	{
		return mInstance;
	}

	// The weapon of a row of the weapons sheet, of the class its WEAPON_TYPE names.
	public Weapon CreateWeapon(int row)
	{
		GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.WEAPONS);
		Weapon weapon = null;
		switch ((WeaponType)Enum.Parse(typeof(WeaponType), config.GetString(row, (int)Weapon.EWeaponColumn.WEAPON_TYPE)))
		{
		case WeaponType.AssaultRifle:
			weapon = new AssaultRifle();
			break;
		case WeaponType.UltraSniper:
			weapon = new UltraSniper();
			break;
		}
		weapon.LoadConfig(row);
		return weapon;
	}
}
