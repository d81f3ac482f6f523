using UnityEngine;

// The loadout screen of the online menu: its page, and the perk and killstreak page opened from it.
public class LoadoutUIScript : MonoBehaviour
{
	public static LoadoutUIScript Instance;

	public GameObject LoadoutPage;
	public GameObject SkillButton;
	public SkillPageScript SkillPage;

	void Awake()
	{
		Instance = this;
		UIEventListener.Get(SkillButton).onClick += delegate
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			LoadoutPage.SetActive(false);
			SkillPage.ShowSkillPage();
		};
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void SaveCurrentCustomize()
	{
		GameApp.GetInstance().Save();
	}

	public void OpenLoadoutPage()
	{
		SkillPage.HideSkillPage();
		LoadoutPage.SetActive(true);
	}
}
