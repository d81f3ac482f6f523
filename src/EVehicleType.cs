/// <summary>
/// The vehicle kinds LONG_SWORD, LONG_SWORD_CANNON and ATV_MINI.
/// </summary>
public enum EVehicleType
{
	LONG_SWORD,
	LONG_SWORD_CANNON,
	ATV_MINI
}
