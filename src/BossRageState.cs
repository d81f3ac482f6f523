// The boss's rage: it plays its rage clip, then idles.
public class BossRageState : EnemyState
{
	public override void Enter(Enemy enemy)
	{
		enemy.PlayAnimation(AnimationString.ENEMY_RAGE, UnityEngine.WrapMode.ClampForever);
		((EnemyBoss)enemy).StartBossRage();
	}

	public override void DoStateLogic(Enemy enemy, float deltaTime)
	{
		if (enemy.AnimationPlayed(AnimationString.ENEMY_RAGE, 1f))
		{
			((EnemyBoss)enemy).EndBossRage();
			enemy.SetState(Enemy.IDLE_STATE, true);
		}
	}
}
