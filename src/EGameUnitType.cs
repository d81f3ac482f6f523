/// <summary>
/// What a GameUnit is; Enemy.Init sets ENEMY on every enemy.
/// </summary>
public enum EGameUnitType
{
	PLAYER,
	REMOTE_PLAYER,
	ENEMY
}
