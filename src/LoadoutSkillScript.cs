/*
 * The tile keeps no flags of its own. Locked and selected are read back from whether LockIcon and
 * Highlight are active, so each Set method changes exactly what the matching Is method reports.
 * Show and Hide toggle the whole tile.
 */
using UnityEngine;

// One tile of the skill page: an equipped slot or a candidate skill.
public class LoadoutSkillScript : MonoBehaviour
{
	public UILabel NameLabel;
	public GameObject LockIcon;
	public GameObject Highlight;

	public PvpSkill Skill { get; private set; }

	public bool IsLocked()
	{
		return LockIcon.activeSelf;
	}

	public bool IsSelected()
	{
		return Highlight.activeSelf;
	}

	public void SetLocked()
	{
		LockIcon.SetActive(true);
	}

	public void SetUnlocked()
	{
		LockIcon.SetActive(false);
	}

	public void SetSkill(PvpSkill skill)
	{
		Skill = skill;
		// The skill's name is a localization key, and a missing key shows as the key itself.
		NameLabel.text = LocalizationManager.GetInstance().GetString(skill.GetName());
	}

	public void SetSelected()
	{
		Highlight.SetActive(true);
	}

	public void SetUnselected()
	{
		Highlight.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
