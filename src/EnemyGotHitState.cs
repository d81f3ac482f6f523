/// <summary>
/// Got-hit state: each frame runs DoGotHit until the hit clip ends.
/// </summary>
public class EnemyGotHitState : EnemyState
{
	public override void DoStateLogic(Enemy enemy, float deltaTime)
	{
		enemy.DoGotHit();
	}
}
