public static class TagName
{
	public const string ENEMY_ROOT = "EnemyRoot";
}
