/// <summary>
/// State ids that Enemy.GetID turns into their names through ToString.
/// </summary>
public enum EEnemyStateID
{
	CATCHING
}
