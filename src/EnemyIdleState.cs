/// <summary>
/// Idle state: entering records when idle began, and each frame runs DoEnemyIdle.
/// </summary>
public class EnemyIdleState : EnemyState
{
	public override void Enter(Enemy enemy)
	{
		enemy.StartEnemyIdle();
	}

	public override void DoStateLogic(Enemy enemy, float deltaTime)
	{
		enemy.DoEnemyIdle();
	}
}
