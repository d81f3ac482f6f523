/// <summary>
/// Loot kinds; NONE is the default value 0.
/// </summary>
public enum LootType
{
	NONE,
	MONEY,
	PICKUP,
	VEHICLE
}
