using System.Collections.Generic;
using UnityEngine;

// The rules of a VS match: its capture points and who holds them.
public class VsModeLogic
{
	private List<PointScript> mPoints = new List<PointScript>();

	public VsModeLogic()
	{
		foreach (GameObject point in GameObject.FindGameObjectsWithTag(TagName.CAPTURE_POINT))
		{
			mPoints.Add(point.GetComponent<PointScript>());
		}
	}

	public PointScript GetPoint(byte pointID)
	{
		return mPoints.Find(p => p.PointID == pointID);
	}

	// The points the team holds once pointID goes to newOwner.
	public byte GetPointCountForecast(TeamName team, byte pointID, TeamName newOwner)
	{
		byte count = 0;
		foreach (PointScript point in mPoints)
		{
			if ((point.PointID == pointID ? newOwner : point.Controller) == team)
			{
				count++;
			}
		}
		return count;
	}
}
