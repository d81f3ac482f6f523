/// <summary>
/// Chase state: each frame it runs the enemy's DoCatching.
/// </summary>
public class EnemyCatchingState : EnemyState
{
	public override void DoStateLogic(Enemy enemy, float deltaTime)
	{
		enemy.DoCatching();
	}
}
