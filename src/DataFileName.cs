public static class DataFileName
{
	public const string EQUIPMENT = "Equipment";
	public const string MISSION = "Mission";
	public const string PICK_UP = "PickUp";
}
