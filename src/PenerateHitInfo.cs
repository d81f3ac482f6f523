// One unit a shot or blast has hit, so that it is hit only once.
public struct PenerateHitInfo
{
	public GameUnit unit;
}
