using UnityEngine;

// The popup telling that a weapon went up levels; OK closes it.
public class WeaponLevelUpWindow : MonoBehaviour
{
	public UISprite WeaponIcon;
	public UILabel LevelLabel;
	public GameObject OKButton;

	void Awake()
	{
		UIEventListener.Get(OKButton).onClick += delegate { Destroy(gameObject); };
	}

	public void Init(Weapon weapon, int oldLevel, int newLevel)
	{
		WeaponIcon.spriteName = "weapons_" + weapon.GunID;
		LevelLabel.text = "Lv." + oldLevel + " > Lv." + newLevel;
	}
}
