public enum EnemyType
{
	SLASHER = 9,
	DEAD_EYE = 10,
	FROST_STONE = 11,
	CERBERLISK = 12
}
