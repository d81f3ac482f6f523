// The match's scores: TeamScores[0] is blue's, [1] red's.
public class BattleInfo
{
	public int[] TeamScores = new int[2];
}
