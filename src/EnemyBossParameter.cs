public static class EnemyBossParameter
{
	// Seconds a boss's defend phase lasts; the first hit after that ends it.
	public static float MAX_DEFEND_TIME = 3f;
}
