/// <summary>
/// Standing still; firing wins over moving when both start in one frame.
/// </summary>
public class PlayerIdleState : PlayerState
{
	public override void NextState(Player player, float deltaTime)
	{
		if (player.IsFiring())
		{
			player.SetState(Player.ATTACK_STATE);
		}
		else if (player.IsMoving())
		{
			player.SetState(Player.RUN_STATE);
		}
	}
}
