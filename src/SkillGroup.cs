/*
 * Holds one source's skills in two kinds: static skills, each a type with a value, and advanced
 * skills loaded from config by id. InitToPlayerSkill gives both kinds to a PlayerSkill and
 * remembers it. UninitFromPlayerSkill removes only the static skills, and only from that
 * remembered PlayerSkill, so it must come after InitToPlayerSkill.
 */
using System.Collections.Generic;

public class SkillGroup
{
	public string source;
	private List<Skill> mStaticSkills = new List<Skill>();
	private List<AdvancedSkill> mAdvancedSkills = new List<AdvancedSkill>();
	private PlayerSkill mPlayerSkill;

	public void InitSkillInfo(int skillId)
	{
		AdvancedSkill skill = new AdvancedSkill();
		skill.LoadConfig(skillId);
		mAdvancedSkills.Add(skill);
	}

	public void AddStaticSkill(SkillsType type, float value)
	{
		Skill skill = new Skill();
		skill.skillType = type;
		skill.data = value;
		mStaticSkills.Add(skill);
	}

	public void InitToPlayerSkill(PlayerSkill playerSkill)
	{
		mPlayerSkill = playerSkill;
		foreach (Skill skill in mStaticSkills)
		{
			playerSkill.AddSkill(skill);
		}
		foreach (AdvancedSkill skill in mAdvancedSkills)
		{
			skill.TakeOn(playerSkill);
		}
	}

	public void UninitFromPlayerSkill()
	{
		foreach (Skill skill in mStaticSkills)
		{
			mPlayerSkill.RemoveSkill(skill);
		}
	}

	public List<AdvancedSkill> GetAdvancedSkills()
	{
		return mAdvancedSkills;
	}
}
