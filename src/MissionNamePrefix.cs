/// <summary>
/// Name prefixes of mission objects, one per kind of mission target.
/// </summary>
public static class MissionNamePrefix
{
	public const string ENEMY_BASE = "EnemyBase";
	public const string BOMB = "Bomb";
	public const string DESTINATION = "Waypoint";
	public const string PROTECTED_ITEM = "ProtectedItem";
}
