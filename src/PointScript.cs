using System.Collections.Generic;
using UnityEngine;

// A capture point (a trigger tagged CapturePoint): the players inside it by id, those who were in before the last one came HAD_IN; the local player coming in takes it for its team.
public class PointScript : MonoBehaviour
{
	public enum EPlayerCacthPointState
	{
		HAD_IN,
		NOW_IN
	}

	public byte PointID;
	public TeamName Controller = TeamName.None;
	private Dictionary<int, EPlayerCacthPointState> mPlayersIn = new Dictionary<int, EPlayerCacthPointState>();

	void OnTriggerEnter(Collider other)
	{
		Player player = GameApp.GetInstance().GetGameWorld().GetPlayerByObject(other.gameObject);
		if (player == null)
		{
			return;
		}
		foreach (int id in new List<int>(mPlayersIn.Keys))
		{
			mPlayersIn[id] = EPlayerCacthPointState.HAD_IN;
		}
		mPlayersIn[player.GetChannelID()] = EPlayerCacthPointState.NOW_IN;
		if (player.IsLocal() && Controller != player.Team)
		{
			GameApp.GetInstance().GetNetworkManager().SendRequest(new ChangePointControllerRequest(PointID, (byte)player.Team, mPlayersIn));
			Controller = player.Team;
		}
	}

	void OnTriggerExit(Collider other)
	{
		Player player = GameApp.GetInstance().GetGameWorld().GetPlayerByObject(other.gameObject);
		if (player != null)
		{
			mPlayersIn.Remove(player.GetChannelID());
		}
	}
}
