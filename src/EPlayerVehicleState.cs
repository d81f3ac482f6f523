/// <summary>
/// A player's vehicle state: NONE, CARRIER or CANNON.
/// </summary>
public enum EPlayerVehicleState
{
	NONE,
	CARRIER,
	CANNON
}
