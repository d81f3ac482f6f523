// Firing; the player may move while firing.
public class PlayerAttackState : PlayerState
{
	public override void NextState(Player player, float deltaTime)
	{
		if (!player.IsFiring())
		{
			player.StopFire();
			player.SetState(Player.IDLE_STATE);
			return;
		}
		if (player.IsMoving())
		{
			player.Move(deltaTime);
		}
		player.Fire(deltaTime);
	}
}
