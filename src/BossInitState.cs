// The boss's birth: it plays its born clip, then idles.
public class BossInitState : EnemyState
{
	public override void Enter(Enemy enemy)
	{
		enemy.PlayAnimation(AnimationString.ENEMY_BORN, UnityEngine.WrapMode.ClampForever);
		((EnemyBoss)enemy).StartBossInit();
	}

	public override void DoStateLogic(Enemy enemy, float deltaTime)
	{
		EnemyBoss boss = (EnemyBoss)enemy;
		boss.DoBossInit();
		if (boss.AnimationPlayed(AnimationString.ENEMY_BORN, 1f))
		{
			boss.EndBossInit();
			boss.SetState(Enemy.IDLE_STATE, true);
		}
	}
}
