// Held still while a vehicle opens; the vehicle moves the player on.
public class PlayerFreezeState : PlayerState
{
	public override void NextState(Player player, float deltaTime)
	{
	}
}
