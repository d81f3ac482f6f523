/// <summary>
/// An empty base for unit states; EnemyState derives from it.
/// </summary>
public abstract class GameUnitState
{
}
