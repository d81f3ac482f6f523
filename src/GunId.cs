/// <summary>
/// Gun identifiers, valued 0, 1 and 2 in declared order.
/// </summary>
public enum GunId
{
	M4A1,
	FN_SCAR,
	ULTRA_SNIPER
}
