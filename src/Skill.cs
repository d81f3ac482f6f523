/// <summary>
/// One fixed skill effect: a kind of skill and its single numeric value.
/// </summary>
public class Skill
{
	public SkillsType skillType;
	public float data;
}
