// On a vehicle: the first frame seats the rider; then a driver drives, and fire fires the vehicle's guns.
public class PlayerGetOnCarrierState : PlayerState
{
	public override void NextState(Player player, float deltaTime)
	{
		Vehicle vehicle = player.mVehicle;
		if (player.GetTransform().parent == null)
		{
			vehicle.FinishGetOn();
		}
		if (player.mVehicleState == EPlayerVehicleState.CARRIER)
		{
			player.Drive();
		}
		if (player.IsFiring())
		{
			vehicle.StartLoopingSound();
			vehicle.Attack();
		}
		else
		{
			vehicle.EndLoopingSound();
		}
	}
}
