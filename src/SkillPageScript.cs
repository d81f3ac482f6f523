/*
 * Drives the loadout skill page, which has a row of equipped perk slots, a row of kill-streak
 * slots, and a scrolling grid of candidate skills for the chosen slot. Clicking a slot calls
 * SelectPvpSkill or SelectAwardSkill, which record the slot, and RefreshCandidateSkills then fills
 * the grid and preselects the skill already equipped there. Clicking a candidate once highlights
 * it and makes the Select button blink. Clicking it again, or pressing Select, equips it into the
 * current customize data through EquipPvpSkill or EquipAwardSkill, which then redraw the slots
 * with RefreshCurrentSkill. Candidate blocks are cloned on demand and reused across refreshes, so
 * mCandidateSkillList only grows.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillPageScript : MonoBehaviour, UIMsgListener
{
    public List<LoadoutSkillScript> PvpSkillList;
    public List<LoadoutSkillScript> AwardSkillList;

    public GameObject BackButton;
    public GameObject SelectButton;
    public GameObject SelectBlinking;

    public UISprite SelectButtonBackground;

    public UIDraggablePanel SkillPanel;
    public UIGrid SkillSelectionGrid;
    public GameObject SkillBlockTemplete;

    public UILabel CurrentSkillName;
    public UILabel CurrentSkillDescription;
    public UILabel CurrentSkillUnlockTitle;
    public UILabel CurrentSkillUnlockCondition;

    private UserState mUserState;

    /// <summary>
    /// True while a perk slot is active and false while a kill-streak slot is. It decides which id
    /// array the candidates come from and which equip method runs.
    /// </summary>
    private bool mPvpSkillSelected = false;

    /// <summary>
    /// Holds a slot index into PvpSkillList and mPvpSkillIdArray, not a skill id.
    /// </summary>
    private int mCurrentPvpSkillId = 0;
    /// <summary>
    /// Holds a slot index into AwardSkillList and mAwardSkillIdArray, not a skill id.
    /// </summary>
    private int mCurrentAwardSkillId = 0;

    private int mCurrentSkillTabId = 0;

    /// <summary>
    /// Position of the highlighted block in mCandidateSkillList, not a skill id.
    /// </summary>
    private int mCurrentCandidateSkillId = 0;

    /// <summary>
    /// Pool of cloned candidate blocks. Entries beyond the current skill list are hidden rather
    /// than destroyed.
    /// </summary>
    private List<LoadoutSkillScript> mCandidateSkillList = new List<LoadoutSkillScript>();

    void Awake()
    {
        mUserState = GameApp.GetInstance().GetUserState();

        UIEventListener.Get(BackButton).onClick += OnButtonClick;
        UIEventListener.Get(SelectButton).onClick += OnButtonClick;

        foreach (LoadoutSkillScript slot in PvpSkillList)
        {
            UIEventListener.Get(slot.gameObject).onClick += OnButtonClick;
        }
        foreach (LoadoutSkillScript slot in AwardSkillList)
        {
            UIEventListener.Get(slot.gameObject).onClick += OnButtonClick;
        }

        // If the customize data has at least one perk slot, this also builds the candidate grid,
        // so the page has content before ShowSkillPage runs.
        SelectPvpSkill(0);

        // The Select button starts out not blinking and fully opaque. These two states are always
        // toggled together with candidate highlighting.
        SelectBlinking.SetActive(false);
        SelectButtonBackground.alpha = 1.0f;
    }

    /// <summary>
    /// One handler serves the back button, the Select button, every slot and every candidate block.
    /// It tells them apart by comparing the sender GameObject.
    /// </summary>
    public void OnButtonClick(GameObject go)
    {
        if (go == BackButton)
        {
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_CANCEL);

            // The equip methods write straight into the current customize object, and this call is
            // the only place in this class that saves it.
            LoadoutUIScript.Instance.SaveCurrentCustomize();
            LoadoutUIScript.Instance.OpenLoadoutPage();
        }
        else if (go == SelectButton)
        {
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);

            // A locked candidate (its unlock level is above the player's rank id) only shows its
            // unlock-level message and is not equipped.
            if (mCandidateSkillList[mCurrentCandidateSkillId].IsLocked())
            {
                UIMsgBox.instance.ShowConfirmMessage(
                    LocalizationManager.GetInstance().GetString("LOC_KILLSTREAK_TIPS_1",
                                                                mCandidateSkillList[mCurrentCandidateSkillId].Skill
                                                                                                             .GetUnlockLevel()));
            }
            else
            {
                if (mPvpSkillSelected)
                {
                    EquipPvpSkill(mCandidateSkillList[mCurrentCandidateSkillId].Skill.GetId());
                }
                else
                {
                    EquipAwardSkill(mCandidateSkillList[mCurrentCandidateSkillId].Skill.GetId());
                }
            }

            // The blink is cleared whether or not anything was equipped.
            SelectBlinking.SetActive(false);
            SelectButtonBackground.alpha = 1.0f;
        }
        else
        {
            // Any other sender is a slot or a candidate block. The three loops check each list in
            // turn, and each loop stops once it finds the sender.
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);

            for (int i = 0; i < PvpSkillList.Count; i++)
            {
                if (go == PvpSkillList[i].gameObject)
                {
                    // Clicking the slot that is already selected does nothing, so the grid and its
                    // scroll position are kept.
                    if (!PvpSkillList[i].IsSelected())
                    {
                        SelectPvpSkill(i);
                        // Scrolls the candidate panel back to its start because the list content
                        // has just been replaced.
                        SkillPanel.ResetPosition();
                    }
                    break;
                }
            }

            for (int i = 0; i < AwardSkillList.Count; i++)
            {
                if (go == AwardSkillList[i].gameObject)
                {
                    if (!AwardSkillList[i].IsSelected())
                    {
                        SelectAwardSkill(i);
                        SkillPanel.ResetPosition();
                    }
                    break;
                }
            }

            for (int i = 0; i < mCandidateSkillList.Count; i++)
            {
                if (go == mCandidateSkillList[i].gameObject)
                {
                    // A second click on the highlighted candidate acts like the Select button: it
                    // equips the skill, or shows the unlock level if the skill is locked.
                    if (mCandidateSkillList[i].IsSelected())
                    {
                        if (mCandidateSkillList[i].IsLocked())
                        {
                            UIMsgBox.instance.ShowConfirmMessage(
                                LocalizationManager.GetInstance().GetString("LOC_KILLSTREAK_TIPS_1",
                                                                            mCandidateSkillList[i].Skill
                                                                                                 .GetUnlockLevel()));
                        }
                        else
                        {
                            if (mPvpSkillSelected)
                            {
                                EquipPvpSkill(mCandidateSkillList[i].Skill.GetId());
                            }
                            else
                            {
                                EquipAwardSkill(mCandidateSkillList[i].Skill.GetId());
                            }
                        }
                        SelectBlinking.SetActive(false);
                        SelectButtonBackground.alpha = 1.0f;
                    }
                    else
                    {
                        // A first click only highlights the candidate. The blinking,
                        // half-transparent Select button prompts the player to confirm.
                        SelectCandidateSkill(i);
                        SelectBlinking.SetActive(true);
                        SelectButtonBackground.alpha = 0.5f;
                    }
                    break;
                }
            }
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Redraws both equipped-slot rows from the current customize. Slot i is unlocked and shows its
    /// skill only when the customize array has an entry at i. For example, with 3 perk ids and 5
    /// perk slots, slots 3 and 4 appear locked.
    /// </summary>
    private void RefreshCurrentSkill()
    {
        OnlineCustomizeData customize = mUserState.GetCurrentCustomize();

        for (int i = 0; i < PvpSkillList.Count; i++)
        {
            if (i < customize.mPvpSkillIdArray.Length)
            {
                PvpSkillList[i].SetUnlocked();
                // Perk ids are resolved with GetPerkById and kill-streak ids with
                // GetKillStreakById, both from the same manager.
                PvpSkillList[i].SetSkill(mUserState.GetPvpSkillManager().GetPerkById(customize.mPvpSkillIdArray[i]));
            }
            else
            {
                PvpSkillList[i].SetLocked();
            }
        }

        for (int i = 0; i < AwardSkillList.Count; i++)
        {
            if (i < customize.mAwardSkillIdArray.Length)
            {
                AwardSkillList[i].SetUnlocked();
                AwardSkillList[i].SetSkill(mUserState.GetPvpSkillManager().GetKillStreakById(customize.mAwardSkillIdArray[i]));
            }
            else
            {
                AwardSkillList[i].SetLocked();
            }
        }
    }

    #region UIMsgListener 成员

    public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
    {
    }

    #endregion

    #region Skill Related

    /// <summary>
    /// Marks the block at index as selected and every other block as unselected, then fills the
    /// detail labels from its skill. The unlock lines appear only when the skill's unlock level
    /// exceeds the player's rank id, for example unlock level 10 against rank 7.
    /// </summary>
    private void SelectCandidateSkill(int index)
    {
        mCurrentCandidateSkillId = index;

        int rankId = GameApp.GetInstance().GetUserState().GetRank().rankID;

        for (int i = 0; i < mCandidateSkillList.Count; i++)
        {
            if (i == index)
            {
                mCandidateSkillList[i].SetSelected();

                PvpSkill skill = mCandidateSkillList[i].Skill;
                // When the block has no skill, the detail labels keep whatever they showed before.
                if (skill != null)
                {
                    CurrentSkillName.text = LocalizationManager.GetInstance().GetString(skill.GetName());
                    CurrentSkillDescription.text = LocalizationManager.GetInstance().GetString(skill.GetDescription());

                    if (skill.GetUnlockLevel() > rankId)
                    {
                        CurrentSkillUnlockTitle.gameObject.SetActive(true);
                        CurrentSkillUnlockCondition.gameObject.SetActive(true);
                        CurrentSkillUnlockCondition.text =
                            LocalizationManager.GetInstance().GetString("LOC_KILLSTREAK_TIPS_1",
                                                                        skill.GetUnlockLevel());

                    }
                    else
                    {
                        CurrentSkillUnlockTitle.gameObject.SetActive(false);
                        CurrentSkillUnlockCondition.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                mCandidateSkillList[i].SetUnselected();
            }
        }
    }

    /// <summary>
    /// Puts skillId into the current perk slot. If the skill already sits in another slot, that
    /// slot receives the current slot's old id, so the two swap. For example, ids [4,7,9] with slot
    /// 0 and skillId 9 become [9,7,4]. ChangePerk is called with the old and new ids only when no
    /// swap happened.
    /// </summary>
    private void EquipPvpSkill(int skillId)
    {
        bool replace = false;

        OnlineCustomizeData customize = mUserState.GetCurrentCustomize();

        for (int i = 0; i < customize.mPvpSkillIdArray.Length; i++)
        {
            if (i != mCurrentPvpSkillId)
            {
                if (customize.mPvpSkillIdArray[i] == skillId)
                {
                    customize.mPvpSkillIdArray[i] = customize.mPvpSkillIdArray[mCurrentPvpSkillId];
                    replace = true;
                }
            }
        }

        if (replace == false)
        {
            mUserState.ChangePerk(customize.mPvpSkillIdArray[mCurrentPvpSkillId], skillId);
        }

        // The id array stores shorts, so the int id is narrowed here.
        customize.mPvpSkillIdArray[mCurrentPvpSkillId] = (short)skillId;

        // Passes the number of perk slots, not the number of slots that changed.
        mUserState.Achievement.CheckAchievement_5Perk(customize.mPvpSkillIdArray.Length);
        
        RefreshCurrentSkill();
    }

    /// <summary>
    /// Applies the same swap-or-change logic as EquipPvpSkill to the kill-streak array. Non-swaps
    /// are reported through ChangeKillStreak, and there is no achievement check.
    /// </summary>
    private void EquipAwardSkill(int skillId)
    {
        bool replace = false;

        OnlineCustomizeData customize = mUserState.GetCurrentCustomize();

        for (int i = 0; i < customize.mAwardSkillIdArray.Length; i++)
        {
            if (i != mCurrentAwardSkillId)
            {
                if (customize.mAwardSkillIdArray[i] == skillId)
                {
                    customize.mAwardSkillIdArray[i] = customize.mAwardSkillIdArray[mCurrentAwardSkillId];
                    replace = true;
                }
            }
        }

        if (replace == false)
        {
            mUserState.ChangeKillStreak(customize.mAwardSkillIdArray[mCurrentAwardSkillId], skillId);
        }

        customize.mAwardSkillIdArray[mCurrentAwardSkillId] = (short)skillId;

        RefreshCurrentSkill();
    }


    /// <summary>
    /// An index beyond the customize's perk array is not selected. Instead it shows the lowest
    /// prestige that opens that slot. Otherwise it highlights only that perk slot, clears every
    /// kill-streak highlight, and rebuilds the candidates.
    /// </summary>
    private void SelectPvpSkill(int index)
    {
        OnlineCustomizeData customize = mUserState.GetCurrentCustomize();

        if (index < customize.mPvpSkillIdArray.Length)
        {
            for (int i = 0; i < PvpSkillList.Count; i++)
            {
                if (i == index)
                {
                    PvpSkillList[i].SetSelected();
                }
                else
                {
                    PvpSkillList[i].SetUnselected();
                }
            }

            for (int i = 0; i < AwardSkillList.Count; i++)
            {
                AwardSkillList[i].SetUnselected();
            }

            mPvpSkillSelected = true;

            mCurrentPvpSkillId = index;

            RefreshCandidateSkills();
        }
        else
        {
            int rank = GameApp.GetInstance().GetUserState().GetLowestPrestigeForPerk(index);

            UIMsgBox.instance.ShowConfirmMessage(
                             LocalizationManager.GetInstance().GetString("LOC_KILLSTREAK_TIPS_8",
                             rank));
        }
    }

    /// <summary>
    /// Mirrors SelectPvpSkill for kill-streak slots, except that an out-of-range index is ignored
    /// without a message.
    /// </summary>
    private void SelectAwardSkill(int index)
    {
        OnlineCustomizeData customize = mUserState.GetCurrentCustomize();

        if (index < customize.mAwardSkillIdArray.Length)
        {
            for (int i = 0; i < AwardSkillList.Count; i++)
            {
                if (i == index)
                {
                    AwardSkillList[i].SetSelected();
                }
                else
                {
                    AwardSkillList[i].SetUnselected();
                }
            }

            for (int i = 0; i < PvpSkillList.Count; i++)
            {
                PvpSkillList[i].SetUnselected();
            }

            mPvpSkillSelected = false;

            mCurrentAwardSkillId = index;

            RefreshCandidateSkills();
        }
    }

    /// <summary>
    /// Rebuilds the grid for the active slot. A perk slot whose index is below Perk.EPerkType.Any
    /// lists only perks of the type with that numeric value, so slot 1 shows type 1. Higher indices
    /// list every perk. A kill-streak slot lists every kill streak.
    /// </summary>
    private void RefreshCandidateSkills()
    {
        // Hides every pooled block first. Only the first skillList.Count blocks are shown again
        // below.
        ClearCandidateSkills();

        int rankId = GameApp.GetInstance().GetUserState().GetRank().rankID;

        short currentSkillId = 0;

        // Stays 0, the first candidate, when the equipped id is not in the list. If several
        // entries match, the last one wins.
        int firstSelectedSkillIndex = 0;

        List<PvpSkill> skillList = new List<PvpSkill>();

        if (mPvpSkillSelected)
        {
            if (mCurrentPvpSkillId < (int)Perk.EPerkType.Any)
            {
                skillList = mUserState.GetPvpSkillManager().GetPerkByType((Perk.EPerkType)mCurrentPvpSkillId);
            }
            else
            {
                skillList = mUserState.GetPvpSkillManager().GetAllPerk();
            }
            currentSkillId = GameApp.GetInstance().GetUserState().GetCurrentCustomize().mPvpSkillIdArray[mCurrentPvpSkillId];
        }
        else
        {
            skillList = mUserState.GetPvpSkillManager().GetAllKillStreak();
            currentSkillId = GameApp.GetInstance().GetUserState().GetCurrentCustomize().mAwardSkillIdArray[mCurrentAwardSkillId];
        }

        for (int i = 0; i < skillList.Count; i++)
        {
            // Clones a new block only when the pool is too small. Its clicks go to the shared
            // OnButtonClick.
            if (i >= mCandidateSkillList.Count)
            {
                GameObject skillBlock = Instantiate(SkillBlockTemplete) as GameObject;
                // The name suffix is the pool position, for example the template name plus 3 for
                // the fourth block.
                skillBlock.name = SkillBlockTemplete.name + i;
                skillBlock.transform.parent = SkillSelectionGrid.transform;
                skillBlock.transform.localPosition = Vector3.zero;
                skillBlock.transform.localRotation = Quaternion.identity;
                skillBlock.transform.localScale = Vector3.one;

                UIEventListener.Get(skillBlock).onClick += OnButtonClick;

                LoadoutSkillScript skill = skillBlock.GetComponent<LoadoutSkillScript>();

                mCandidateSkillList.Add(skill);
            }

            mCandidateSkillList[i].SetSkill(skillList[i]);
            if (skillList[i].GetUnlockLevel() > rankId)
            {
                mCandidateSkillList[i].SetLocked();
            }
            else
            {
                mCandidateSkillList[i].SetUnlocked();
            }
            mCandidateSkillList[i].Show();

            if (skillList[i].GetId() == currentSkillId)
            {
                firstSelectedSkillIndex = i;
            }
        }

        // Lays out the grid after blocks have been added or shown again.
        SkillSelectionGrid.Reposition();

        // Selecting the equipped skill also refreshes the detail labels for it.
        SelectCandidateSkill(firstSelectedSkillIndex);
    }

    private void ClearCandidateSkills()
    {
        foreach (LoadoutSkillScript skill in mCandidateSkillList)
        {
            skill.Hide();
        }
    }

    #endregion

    /// <summary>
    /// Each opening redraws both slot rows and resets the selection to the first perk slot.
    /// </summary>
    public void ShowSkillPage()
    {
        gameObject.SetActive(true);

        RefreshCurrentSkill();

        SelectPvpSkill(0);
    }

    public void HideSkillPage()
    {
        gameObject.SetActive(false);
    }
}
