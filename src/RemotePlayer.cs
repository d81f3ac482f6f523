public class RemotePlayer : Player
{
	private RemotePlayerInterpolation mInterpolation = new RemotePlayerInterpolation();

	public RemotePlayer()
	{
		mGameUnitType = EGameUnitType.REMOTE_PLAYER;
	}

	public RemotePlayerInterpolation GetInterpolation()
	{
		return mInterpolation;
	}

	// No shield is in the battle yet to take a hit for the player.
	public bool IsInAnyShields(DamageProperty dp)
	{
		return false;
	}
}
