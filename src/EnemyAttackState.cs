/// <summary>
/// Attack state: each frame it runs the enemy's DoAttack.
/// </summary>
public class EnemyAttackState : EnemyState
{
	public override void DoStateLogic(Enemy enemy, float deltaTime)
	{
		enemy.DoAttack();
	}
}
