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
}
