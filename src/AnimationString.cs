/// <summary>
/// These are clip names. A name with no clip on the model makes Enemy.PlayAnimation fail.
/// </summary>
public static class AnimationString
{
	public const string ENEMY_IDLE = "idle";
	public const string ENEMY_RUN = "run";
	public const string ENEMY_ATTACK = "attack";
	public const string ENEMY_GOTHIT = "gothit";
	public const string ENEMY_DEAD = "dead";
	public const string ENEMY_BORN = "born";
	public const string ENEMY_RAGE = "rage";
	public const string VEHICLE_OPEN = "open";
}
