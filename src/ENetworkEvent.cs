/*
 * Network event ids 300 and 301; GameWorld.OnPacket reads another player's position and heading
 * for 301.
 */
namespace FinalSpeedSchema
{
	public enum ENetworkEvent
	{
		PLAYER_INPUT_REQUEST = 300,
		POSITION_STATE_REQUEST = 301
	}
}
