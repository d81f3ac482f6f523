/// <summary>
/// Moves every frame, then switches to attack if firing, or to idle once movement stops.
/// </summary>
public class PlayerRunState : PlayerState
{
	public override void NextState(Player player, float deltaTime)
	{
		player.Move(deltaTime);
		if (player.IsFiring())
		{
			player.SetState(Player.ATTACK_STATE);
		}
		else if (!player.IsMoving())
		{
			player.SetState(Player.IDLE_STATE);
		}
	}
}
