// A killstreak reward skill.
public class KillStreak : PvpSkill
{
}
