/*
 * Shows the content unlocked by a PvP level-up or by clearing a campaign stage. Each Open method
 * wipes the previous list and gathers the matching skills, weapons and armor into three lists.
 * GenerateUnlockedContents then clones one entry per item and restarts the tween effects. When
 * nothing matches, the page behaves as if Confirm were pressed. The static IsGoToCustomize flag is
 * reset in Awake and set when the customize button is pressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnlockListPageScript : MonoBehaviour
{
	public GameObject RankObj;
	public UISprite RankIcon;
	public UILabel RankName;
	public UILabel RankLevel;
	
	public GameObject NewEquipTable;

	public GameObject ConfirmButton;
	public GameObject GoCustomButton;
	
	public UIGrid UnlockList;
	public GameObject UnlockSkillTemplate;
	public GameObject UnlockWeaponTemplate;
	public GameObject UnlockEquipTemplate;

	public GameObject EffectObj;
	public UITweener[] TweenEffects;

	[HideInInspector]
	public static bool IsGoToCustomize = false;
	/// <summary>
	/// True when the page was opened from a stage clear. It decides whether Confirm exits the
	/// result page or only hides this panel.
	/// </summary>
	private bool mIsForCampain;

	private List<PvpSkill> UnlockedSkills = new List<PvpSkill>();
	private List<Weapon> UnlockedWeapons = new List<Weapon>();
	private List<Armor> UnlockedEquips = new List<Armor>();

	void Awake()
	{
		RankObj.SetActive(false);
		EffectObj.SetActive(false);

		UIEventListener.Get(ConfirmButton).onClick += OnButtonClicked;
		// GoCustomButton is optional here.
		if (GoCustomButton != null)
		{
			UIEventListener.Get(GoCustomButton).onClick += OnButtonClicked;
		}

		IsGoToCustomize = false;
	}

	/// <summary>
	/// currentPVPLevel is 1-based, so level 1 reads the rank at index 0. Collects every perk, kill
	/// streak, weapon and armor whose unlock level equals exactly that level, so items from earlier
	/// levels are not listed again.
	/// </summary>
	public void OpenByLevelUp(int currentPVPLevel)
	{
        AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_EQUIPPED);
		
		mIsForCampain = false;
		
		gameObject.SetActive(true);
		
		int nUnlockCount = 0;
		

		UserState userState = GameApp.GetInstance().GetUserState();
		Rank currentRank = userState.GetRankList()[currentPVPLevel-1];

		RankObj.SetActive(true);
		RankIcon.spriteName = Rank.GetRankIconName(currentPVPLevel);
		RankLevel.text = Rank.GetRankLevelString(currentPVPLevel);
		RankName.text = LocalizationManager.GetInstance().GetString(currentRank.rankName);
		
		if (NewEquipTable != null)
		{
			NewEquipTable.SetActive(false);
		}

		// DestroyImmediate detaches the child at once, so childCount drops and the loop ends. A
		// deferred Destroy would leave the count unchanged.
		while(UnlockList.transform.childCount > 0)
		{
			DestroyImmediate(UnlockList.transform.GetChild(0).gameObject);
		}

		UnlockedSkills.Clear();
		PvpSkillManager mgr = userState.GetPvpSkillManager();
		foreach(PvpSkill perkObj in mgr.GetAllPerk())
		{
			Perk perk = perkObj as Perk;
			
			if(perk.GetUnlockLevel() == currentPVPLevel)
			{
				UnlockedSkills.Add(perk);
				++nUnlockCount;
			}
		}
		foreach(PvpSkill killstreakObj in mgr.GetAllKillStreak())
		{
			KillStreak killstreak = killstreakObj as KillStreak;
			
			if(killstreak.GetUnlockLevel() == currentPVPLevel)
			{
				UnlockedSkills.Add(killstreak);
				++nUnlockCount;
			}
		}

		UnlockedWeapons.Clear();
		foreach(Weapon w in userState.GetWeapons().Values)
		{
			if(w.UnlockPVPLevel == currentPVPLevel)
			{
				UnlockedWeapons.Add(w);
				++nUnlockCount;
			}
		}
		
		UnlockedEquips.Clear();
		// Armor is grouped by body type, and every group from index 0 up to BodyType.MaxNum is
		// scanned.
		for(int i=0; i<(int)BodyType.MaxNum; ++i)
		{
			foreach(Armor armor in userState.GetArmor()[i])
			{
				if(armor.UnlockPVPLevel == currentPVPLevel)
				{
					UnlockedEquips.Add(armor);
					++nUnlockCount;
				}
			}
		}

		// With nothing unlocked, the page closes itself through the Confirm path instead of
		// showing an empty list.
		if(nUnlockCount > 0)
		{
			GenerateUnlockedContents();
		}
		else
		{
			OnButtonClicked(ConfirmButton);
		}
	}

	/// <summary>
	/// Matches items whose unlock LevelID equals the difficulty, stage and sub-stage all at once.
	/// Skills are never listed in this mode, so the skill list is only cleared.
	/// </summary>
	public void OpenByStageClear(EDifficultMode diff, byte stage, byte subStage)
	{
        AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_EQUIPPED);
		
		mIsForCampain = true;
		
		gameObject.SetActive(true);
		
		int nUnlockCount = 0;
		
		UserState userState = GameApp.GetInstance().GetUserState();

		// The rank badge belongs to level-ups, so the new-equipment header is shown instead.
		RankObj.SetActive(false);
		
		if (NewEquipTable != null)
		{
			NewEquipTable.SetActive(true);
		}
		
		while(UnlockList.transform.childCount > 0)
		{
			DestroyImmediate(UnlockList.transform.GetChild(0).gameObject);
		}
		
		UnlockedSkills.Clear();

		UnlockedWeapons.Clear();
		foreach(Weapon weapon in userState.GetWeapons().Values)
		{
			LevelID unlockLevelId = weapon.UnlockLevel;
			if(unlockLevelId.Difficult == diff
				&& unlockLevelId.StageID == stage
				&& unlockLevelId.SubStageID == subStage)
			{
				UnlockedWeapons.Add(weapon);
				++nUnlockCount;
			}
		}
		
		UnlockedEquips.Clear();
		for(int i=0; i<(int)BodyType.MaxNum; ++i)
		{
			foreach(Armor armor in userState.GetArmor()[i])
			{
				LevelID unlockLevelId = armor.UnlockLevel;

				if(unlockLevelId.Difficult == diff
				   && unlockLevelId.StageID == stage
				   && unlockLevelId.SubStageID == subStage)
				{
					UnlockedEquips.Add(armor);
					++nUnlockCount;
				}
			}
		}
		
		if(nUnlockCount > 0)
		{
			GenerateUnlockedContents();
		}
		else
		{
			OnButtonClicked(ConfirmButton);
		}
	}

	/// <summary>
	/// Clones one entry per collected item under UnlockList, in the order skills, weapons, armor.
	/// Each clone's name gets its index within its own list appended.
	/// </summary>
	private void GenerateUnlockedContents()
	{
		for(int i=0; i<UnlockedSkills.Count; ++i)
		{
			GameObject newSkill = Instantiate(UnlockSkillTemplate) as GameObject;
			newSkill.name += i.ToString();
			newSkill.transform.parent = UnlockList.transform;
			newSkill.transform.localPosition = Vector3.zero;
			newSkill.transform.localRotation = Quaternion.identity;
			newSkill.transform.localScale = Vector3.one;
			
			string TitleString = string.Empty;
			// Perk or kill streak decides the title. Any other skill type keeps an empty title.
			if(UnlockedSkills[i] is Perk)
			{
				TitleString = LocalizationManager.GetInstance().GetString("LOC_PERK");

			}
			else if(UnlockedSkills[i] is KillStreak)
			{
				TitleString = LocalizationManager.GetInstance().GetString("LOC_KILL_STREAK");
			}
			
			newSkill.GetComponent<UnlockContentScript>().Init(UnlockedSkills[i].GetIconName(),
			                                                  TitleString,
			                                                  UnlockedSkills[i].GetName());
		}
		
		for(int i=0; i<UnlockedWeapons.Count; ++i)
		{
			GameObject newWeapon = Instantiate(UnlockWeaponTemplate) as GameObject;
			newWeapon.name += i.ToString();
			newWeapon.transform.parent = UnlockList.transform;
			newWeapon.transform.localPosition = Vector3.zero;
			newWeapon.transform.localRotation = Quaternion.identity;
			newWeapon.transform.localScale = Vector3.one;
			
			string TitleString = LocalizationManager.GetInstance().GetString("LOC_STORE_WEAPON");
			
			// Weapon icons use the prefix stored just past the armor body types, at index
			// BodyType.MaxNum, followed by the gun id.
			newWeapon.GetComponent<UnlockContentScript>().Init(UIConstant.EQUIPS_ICON_STRING_PREFIX[(int)BodyType.MaxNum]
			                                                  + UnlockedWeapons[i].GunID,
			                                                  TitleString,
														      UnlockedWeapons[i].Info);
		}
		
		for(int i=0; i<UnlockedEquips.Count; ++i)
		{
			GameObject newEquip = Instantiate(UnlockEquipTemplate) as GameObject;
			newEquip.name += i.ToString();
			newEquip.transform.parent = UnlockList.transform;
			newEquip.transform.localPosition = Vector3.zero;
			newEquip.transform.localRotation = Quaternion.identity;
			newEquip.transform.localScale = Vector3.one;
			
			string TitleString = string.Empty;

		    // Head, body, arm and foot share the shield title, and a bag gets its own. Any other
		    // type leaves the title empty.
		    switch (UnlockedEquips[i].GetArmorType())
		    {
		        case BodyType.Head:
                    TitleString = LocalizationManager.GetInstance().GetString("LOC_STORE_SHIELD");
                    break;
                case BodyType.Body:
                    TitleString = LocalizationManager.GetInstance().GetString("LOC_STORE_SHIELD");
		            break;
                case BodyType.Arm:
                    TitleString = LocalizationManager.GetInstance().GetString("LOC_STORE_SHIELD");
                    break;
                case BodyType.Foot:
                    TitleString = LocalizationManager.GetInstance().GetString("LOC_STORE_SHIELD");
                    break;
                case BodyType.Bag:
                    TitleString = LocalizationManager.GetInstance().GetString("LOC_STORE_BAG");
                    break;
		    }
		    
		    newEquip.GetComponent<UnlockContentScript>().Init(UIConstant.EQUIPS_ICON_STRING_PREFIX[(int)UnlockedEquips[i].GetArmorType()]
							 + UnlockedEquips[i].GetArmorID(),
		                                                  TitleString,
		                                                  UnlockedEquips[i].Name);
		}
		
		UnlockList.Reposition();
		
		EffectObj.SetActive(true);	// not active until list generated
		// Every tween is reset and played forward, so the effect replays each time the list is
		// shown.
		foreach(UITweener item in TweenEffects)
		{
			item.Reset();
			item.PlayForward();
		}
	}

	/// <summary>
	/// For a stage clear, both buttons exit the result page when one exists. For a level-up,
	/// Confirm only hides this panel and its effect, while the customize button exits the PvP
	/// result page.
	/// </summary>
	private void OnButtonClicked(GameObject go)
	{
        AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);

        if (go == ConfirmButton)
		{
			if (mIsForCampain)
			{
                if (ResultPageUI.mInstance != null)
                {
                    ResultPageUI.mInstance.Exit();
                }
			}
			else
			{
				gameObject.SetActive(false);
				EffectObj.SetActive(false);
			}
		}
		else if (go == GoCustomButton)
		{
			// The flag is set even when there is no result page instance to exit.
			IsGoToCustomize = true;

			if (mIsForCampain)
			{
				if (ResultPageUI.mInstance != null)
				{
					ResultPageUI.mInstance.Exit();
				}
			}
            else
            {
                if (PVPResultPageUI.mInstance != null)
                {
                    PVPResultPageUI.mInstance.Exit();
                }
            }
		}
	}
}
