using UnityEngine;

// The popup that offers a weapon's upgrade plan at a discount.
public class WeaponUpgradePushScript : MonoBehaviour
{
	public WeaponUpgradePlanScript Plan;
	public GameObject CloseButton;

	void Awake()
	{
		UIEventListener.Get(CloseButton).onClick += delegate { Close(); };
	}

	// Offers the weapon's next level at the first discount.
	public void Open(Weapon weapon)
	{
		gameObject.SetActive(true);
		Plan.Init(weapon, weapon.Level, weapon.Level + 1, Global.WEAPON_UPGRADE_PUSH_OFF[0], this);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
