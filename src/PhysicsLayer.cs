/// <summary>
/// Unity layer indices (0–31); a mask is 1 &lt;&lt; layer, so ENEMY gives 1024.
/// </summary>
public static class PhysicsLayer
{
	public const int DEFAULT = 0;
	public const int PLAYER = 8;
	public const int REMOTE_PLAYER = 9;
	public const int ENEMY = 10;
	public const int BOSS = 11;
	public const int VEHICLE = 12;
	public const int FLOOR = 13;
	public const int WALL_AGAINST_PALYER = 14;
	public const int WALL_AGAINST_BULLET = 15;
	public const int TRANSPARENT_WALL = 16;
	public const int TRIGGER = 17;
}
