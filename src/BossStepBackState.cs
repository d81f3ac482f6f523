public class BossStepBackState : EnemyState
{
	public override void DoStateLogic(Enemy enemy, float deltaTime)
	{
	}
}
