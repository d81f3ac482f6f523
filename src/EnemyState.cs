/// <summary>
/// Base of the enemy states: an optional Enter on each switch and the required per-frame logic.
/// </summary>
public abstract class EnemyState : GameUnitState
{
	public virtual void Enter(Enemy enemy)
	{
	}

	public abstract void DoStateLogic(Enemy enemy, float deltaTime);
}
