/*
 * Tracks the skills on one player. GetSkill sums the data of every skill of a type, so SPEED_BOOTH
 * skills of 0.1 and 0.2 make 0.3, which Player.Move turns into a speed of 5 × 1.3 = 6.5. Timed
 * skills drop out in Loop once their timer is ready.
 */
using System.Collections.Generic;

public class PlayerSkill
{
	// The HP share below which the heal bag opens.
	private const float HEAL_VALUE = 0.3f;

	private Player mPlayer;
	private List<Skill> mSkills = new List<Skill>();
	private Dictionary<Skill, Timer> mOffTimers = new Dictionary<Skill, Timer>();
	public PlayerSkillUseItemSpeedUp mItemSpeedUp;

	public PlayerSkill(Player player)
	{
		mPlayer = player;
	}

	public Player GetPlayer()
	{
		return mPlayer;
	}

	public void AddSkill(Skill skill)
	{
		mSkills.Add(skill);
	}

	public void RemoveSkill(Skill skill)
	{
		mSkills.Remove(skill);
	}

	// The skill counts until the timer is ready.
	public void AddSkill(Skill skill, Timer offTimer)
	{
		// Adding without removing first would count the skill twice in GetSkill.
		RemoveSkill(skill);
		AddSkill(skill);
		mOffTimers[skill] = offTimer;
	}

	public float GetSkill(SkillsType type)
	{
		float value = 0f;
		foreach (Skill skill in mSkills)
		{
			if (skill.skillType == type)
			{
				value += skill.data;
			}
		}
		return value;
	}

	public float GetHealValue()
	{
		return HEAL_VALUE;
	}

	public void Loop()
	{
		// Iterates over a copy of the keys, so entries can be removed inside the loop.
		foreach (Skill skill in new List<Skill>(mOffTimers.Keys))
		{
			if (mOffTimers[skill].Ready())
			{
				mOffTimers.Remove(skill);
				RemoveSkill(skill);
			}
		}
	}
}
