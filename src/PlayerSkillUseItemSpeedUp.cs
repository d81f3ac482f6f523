/*
 * Keeps a single SPEED_BOOTH Skill on the player whose value grows with a stack count; Init must
 * run before AddStack.
 */
using UnityEngine;


public class PlayerSkillUseItemSpeedUp : PlayerSpecialSkill{
    private AdvancedSkill mAdvancedSkill;
    private PlayerSkill mPlayerSkill;
    private int currentStack = 0;
    private Skill mSkill;
    private float addNumPerStack;
    public void Init(AdvancedSkill advancedSkill, PlayerSkill playerSkill, float addNumPerStack)
    {
        this.mAdvancedSkill = advancedSkill;
        this.mPlayerSkill = playerSkill;
        this.addNumPerStack = addNumPerStack;
        this.currentStack = 0;
        mSkill = new Skill();
        mSkill.skillType = SkillsType.SPEED_BOOTH;
        mSkill.data = 0;
    }

    public void AddStack()
    {
        this.currentStack++;
        mPlayerSkill.RemoveSkill(mSkill);
        // The entry is removed, updated and added back, so its data is stacks times
        // addNumPerStack: with 0.1 per stack, the third AddStack gives 0.3.
        mSkill.data = currentStack*addNumPerStack;
        mPlayerSkill.AddSkill(mSkill);
    }

    public int GetStackTimes()
    {
        return this.currentStack;
    }
}
