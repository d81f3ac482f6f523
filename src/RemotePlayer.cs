using UnityEngine;

public class RemotePlayer : Player
{
	private RemotePlayerInterpolation mInterpolation = new RemotePlayerInterpolation();

	public RemotePlayer()
	{
		mGameUnitType = EGameUnitType.REMOTE_PLAYER;
	}

	// Another player of the room as the game server names it: its id, name and team, with full HP.
	public void Init(GameObject gObject, int channelID, string name, TeamName team)
	{
		SetObject(gObject);
		gObject.layer = PhysicsLayer.REMOTE_PLAYER;
		cc = gObject.GetComponent<CharacterController>();
		mChannelID = channelID;
		Name = name;
		Team = team;
		hp = maxHp = BASE_HP;
		SetState(IDLE_STATE);
	}

	public RemotePlayerInterpolation GetInterpolation()
	{
		return mInterpolation;
	}

	// A void shield stands on its owner's client only: none covers another player here.
	public bool IsInAnyShields(DamageProperty dp)
	{
		return false;
	}
}
