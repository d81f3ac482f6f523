/// <summary>
/// Sheets are looked up inside a data file, e.g. SKILLS and ENEMIES from EQUIPMENT.
/// </summary>
public static class DataSheetName
{
	public const string SHOP_ITEMS = "ShopItems";
	public const string ITEMS = "Items";
	public const string SKILLS = "Skills";
	public const string WEAPONS = "Weapons";
	public const string ENEMIES = "Enemies";
	public const string STAGES = "Stages";
	public const string VEHICLE = "Vehicle";
	public const string MISSIONS = "Missions";
	public const string ROBOTS = "Robots";
	public const string PICK_UP_CAP = "PickUpCap";
	public const string PICK_UP_DATA = "PickUpData";
	public const string PERKS = "Perks";
	public const string KILLSTREAKS = "KillStreaks";
	public const string RANKS = "Ranks";
	public const string UNLOCKS = "Unlocks";
	public const string ARMORS = "Armors";
	public const string IAP_PACKS = "IAPPacks";
}
