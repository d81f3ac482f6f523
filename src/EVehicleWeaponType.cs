/// <summary>
/// The vehicle weapon kinds ATV_MINI_ASSAULT_RIFLE and ATV_MINI_SAW.
/// </summary>
public enum EVehicleWeaponType
{
	ATV_MINI_ASSAULT_RIFLE,
	ATV_MINI_SAW
}
