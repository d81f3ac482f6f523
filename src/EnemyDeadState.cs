/// <summary>
/// Dead state: entering arms the death timer, and each frame plays the dead clip.
/// </summary>
public class EnemyDeadState : EnemyState
{
	public override void Enter(Enemy enemy)
	{
		enemy.StartDead();
	}

	public override void DoStateLogic(Enemy enemy, float deltaTime)
	{
		enemy.DoDead();
	}
}
