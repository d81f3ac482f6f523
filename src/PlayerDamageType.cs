// After NONE, each value lines up with SkillsType from NORMAL_DAMAGE on.
public enum PlayerDamageType
{
	NONE,
	NORMAL,
	EXPLOSION
}
