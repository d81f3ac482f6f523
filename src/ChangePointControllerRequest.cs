/*
 * Builds the CHANGE_POINT_CONTROLLER request sent when a point's controller changes. The
 * constructor keeps only those entries of the member list whose player belongs to the given team,
 * and sorts them into HAD_IN and NOW_IN ID lists. It also records both team scores and, if a
 * VsModeLogic exists, each team's forecast point count. GetBody then writes all of this in a fixed
 * order.
 */
using System.Collections.Generic;

public class ChangePointControllerRequest : Request
{
    protected byte pointID;
	protected byte teamID;

    protected byte hadInLen;
    protected List<int> hadInList;

    protected byte nowInLen;
    protected List<int> nowInList;

    protected int blueScore;
    protected int redScore;

    protected byte bluePointCount;
    protected byte redPointCount;
	public ChangePointControllerRequest(byte pointID, byte teamID, Dictionary<int, PointScript.EPlayerCacthPointState> menberList)
	{
		requestID = RequestID.CHANGE_POINT_CONTROLLER;
        this.pointID = pointID;
		this.teamID = teamID;

        GameWorld gameWorld = GameApp.GetInstance().GetGameWorld();
        if (gameWorld != null)
        {
            hadInLen = 0;
            nowInLen = 0;
            hadInList = new List<int>();
            nowInList = new List<int>();
            foreach (KeyValuePair<int, PointScript.EPlayerCacthPointState> pair in menberList)
            {
                Player player = gameWorld.GetPlayerByUserID(pair.Key);
                // A user ID that resolves to no player, or to a player on another team, is
                // skipped. So is an entry whose state is neither HAD_IN nor NOW_IN.
                if (player != null && (int)player.Team == teamID)
                {
                    if (pair.Value == PointScript.EPlayerCacthPointState.HAD_IN)
                    {
                        hadInLen++;
                        hadInList.Add(pair.Key);
                    }
                    else if (pair.Value == PointScript.EPlayerCacthPointState.NOW_IN)
                    {
                        nowInLen++;
                        nowInList.Add(pair.Key);
                    }
                }
            }

            // Index 0 of TeamScores is sent as blue and index 1 as red.
            blueScore = gameWorld.BattleInfo.TeamScores[0];
            redScore = gameWorld.BattleInfo.TeamScores[1];

            VsModeLogic vsModeLogic = gameWorld.VsBattleLogic;
            if (vsModeLogic != null)
            {
                bluePointCount = vsModeLogic.GetPointCountForecast(TeamName.Blue, pointID, (TeamName)teamID);
                redPointCount = vsModeLogic.GetPointCountForecast(TeamName.Red, pointID, (TeamName)teamID);
            }
        }
	}

	public override BytesBuffer GetBody()
	{
        // The size is 3 header bytes, then 4 bytes per ID, 1 length byte, two 4-byte scores and
        // two count bytes. For example, 2 HAD_IN and 1 NOW_IN gives 3+8+1+4+8+2 = 26 bytes.
        BytesBuffer body = new BytesBuffer(3 + hadInLen * sizeof(int) + 1 + nowInLen * sizeof(int) + sizeof(int) + sizeof(int) + 1 + 1);

        body.AddByte(pointID);
		body.AddByte(teamID);

        body.AddByte(hadInLen);
        {
            foreach (int id in hadInList)
            {
                body.AddInt(id);
            }
        }

        body.AddByte(nowInLen);
        {
            foreach (int id in nowInList)
            {
                body.AddInt(id);
            }
        }

        body.AddInt(blueScore);
        body.AddInt(redScore);

        body.AddByte(bluePointCount);
        body.AddByte(redPointCount);
		return body;
	}
}
