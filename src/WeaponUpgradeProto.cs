/// <summary>
/// Plain data holders: team skill bonuses, mithril drop rate and range, and PVP cash per kill and
/// assist.
/// </summary>
public class TeamSkill
{
	public float teamHpRecovery;
	public float teamAttackBooth;
	public float teamDamageReduce;
}

public class MithrilDropInfo
{
	public float dropRate;
	public int minDrop;
	public int maxDrop;
	public float dropRateAttenuation;
}

public class PVPRewardInfo
{
	public int cashPerKill;
	public int cashPerAssist;
}
