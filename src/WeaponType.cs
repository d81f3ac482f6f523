/// <summary>
/// Weapon kinds, matched by name against the weapons sheet's WEAPON_TYPE column.
/// </summary>
public enum WeaponType
{
	NoGun,
	AssaultRifle,
	UltraSniper,
	UltraSniper_Exp,
	GRENADE,
	ATV_MINI_ASSAULT_RIFLE,
	ATV_MINI_SAW
}
