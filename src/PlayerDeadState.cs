/// <summary>
/// Nothing advances this state; Rebirth sets the player back to idle.
/// </summary>
public class PlayerDeadState : PlayerState
{
	public override void NextState(Player player, float deltaTime)
	{
	}
}
