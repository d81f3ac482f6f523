using System;
using UnityEngine;

// An item's active skill, a row of the skills sheet: restores HP, or grants its skill for a time, or
// (ITEM_SPEED_UP) gives its holder a speed stack on each item use.
public class AdvancedSkill
{
	public enum EOffTriggerType
	{
		NONE,
		WAIT_TIME
	}

	public enum EMissleType
	{
	}

	public enum ESkillColumn
	{
		ID = 0,
		SKILL_TYPE = 1,
		DATA = 2,
		OFF_TRIGGER_TYPE = 3,
		OFF_TRIGGER_TIME = 4,
	}

	private Skill mSkill = new Skill();
	private EOffTriggerType mOffTriggerType;
	private float mOffTriggerTime;
	private PlayerSkill mPlayerSkill;

	public void LoadConfig(int skillId)
	{
		GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.SKILLS);
		// There is no break, so with a repeated id the last matching row wins. With no match, the
		// skill keeps its defaults.
		for (int row = 0; row < config.Count; row++)
		{
			if (config.GetInt(row, (int)ESkillColumn.ID) == skillId)
			{
				// Enum.Parse throws if the sheet's text names no member.
				mSkill.skillType = (SkillsType)Enum.Parse(typeof(SkillsType), config.GetString(row, (int)ESkillColumn.SKILL_TYPE));
				mSkill.data = config.GetFloat(row, (int)ESkillColumn.DATA);
				mOffTriggerType = (EOffTriggerType)Enum.Parse(typeof(EOffTriggerType), config.GetString(row, (int)ESkillColumn.OFF_TRIGGER_TYPE));
				mOffTriggerTime = config.GetFloat(row, (int)ESkillColumn.OFF_TRIGGER_TIME);
			}
		}
	}

	public void TakeOn(PlayerSkill playerSkill)
	{
		mPlayerSkill = playerSkill;
		// Only ITEM_SPEED_UP is set up here, at take-on, rather than in Active.
		if (mSkill.skillType == SkillsType.ITEM_SPEED_UP)
		{
			playerSkill.mItemSpeedUp = new PlayerSkillUseItemSpeedUp();
			playerSkill.mItemSpeedUp.Init(this, playerSkill, mSkill.data);
		}
	}

	public void Active()
	{
		// TakeOn must come first, since Active uses mPlayerSkill.
		if (IsHpRestore())
		{
			Player player = mPlayerSkill.GetPlayer();
			// The data is a fraction of MaxHp: MaxHp 200 with data 0.25 restores 50, and the cast
			// truncates.
			player.AddHp((int)(player.MaxHp * mSkill.data));
		}
		else if (mOffTriggerType == EOffTriggerType.WAIT_TIME)
		{
			// With NONE, a non-restore skill adds nothing on Active.
			mPlayerSkill.AddSkill(mSkill, new Timer(mOffTriggerTime, false));
		}
	}

	public bool IsHpRestore()
	{
		return mSkill.skillType == SkillsType.HP_RESTORE;
	}

	public EOffTriggerType GetOffTriggerType()
	{
		return mOffTriggerType;
	}

	public float GetOffTriggerTime()
	{
		return mOffTriggerTime;
	}
}
