/// <summary>
/// Enemy kinds; their names match the sheet's TYPE cells and the prefab names under Enemy/.
/// </summary>
public enum EnemyType
{
	SOLDIER = 0,
	SLASHER = 9,
	DEAD_EYE = 10,
	FROST_STONE = 11,
	CERBERLISK = 12
}
