// Off the vehicle: the player stands again.
public class PlayerGetOffCarrierState : PlayerState
{
	public override void NextState(Player player, float deltaTime)
	{
		player.SetState(Player.IDLE_STATE);
	}
}
