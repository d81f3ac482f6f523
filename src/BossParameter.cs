/*
 * Holds a boss's per-attack damage values and damage types, both indexed by attack type. In HEROIC
 * mode GetDamage multiplies the damage by 15 and truncates the result to int, so a base of 20
 * becomes 300.
 */
using UnityEngine;

public class BossParameter
{
	public static float BOSS_HARD_MODE_HP_SCALE = 5f;
	public static float BOSS_HARD_MODE_ATTACK_SCALE = 15f;

    public int[] DAMAGES;
    public PlayerDamageType[] DAMAGE_TYPES;
	
	
	public int GetDamage(int index)
    {
		if(GameApp.GetInstance().GetUserState().GetSelectedDifficultMode() == EDifficultMode.HEROIC)
		{
			return (int) (DAMAGES[index] * BOSS_HARD_MODE_ATTACK_SCALE);
		}
		else
		{
			return DAMAGES[index];
		}
    }
	
    public PlayerDamageType GetDamageType(int index)
    {
        return DAMAGE_TYPES[index];
    }
}
