/// <summary>
/// Tag strings carried by scene objects: the enemy and vehicle roots, the mission objects and the
/// capture point. Each must equal its tag exactly.
/// </summary>
public static class TagName
{
	public const string ENEMY_ROOT = "EnemyRoot";
	public const string VEHICLE_ROOT = "VehicleRoot";
	public const string MISSION_ENEMY_BASE = "MissionEnemyBase";
	public const string MISSION_BOMB = "MissionBomb";
	public const string MISSION_DESTINATION = "MissionDestination";
	public const string MISSION_PROTECTED_ITEM = "MissionProtectedItem";
	public const string CAPTURE_POINT = "CapturePoint";
}
