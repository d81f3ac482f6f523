using UnityEngine;

// A before/after bar of one of a weapon's stats over an upgrade.
public class PushCompareScript : MonoBehaviour
{
	public Weapon.EWeaponColumn Stat;
	public UILabel OldValue;
	public UILabel NewValue;

	public void InitForWeaponUpgradePush(Weapon weapon, int oldLevel, int newLevel)
	{
		OldValue.text = weapon.GetStat(Stat, oldLevel).ToString();
		NewValue.text = weapon.GetStat(Stat, newLevel).ToString();
	}
}
