public static class TagName
{
	public const string ENEMY_ROOT = "EnemyRoot";
	public const string VEHICLE_ROOT = "VehicleRoot";
}
