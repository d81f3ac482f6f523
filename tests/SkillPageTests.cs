/*
 * Tests the loadout's skill page in the online menu. A candidate shows its details on the first
 * click and is equipped on the second, a locked candidate or slot refuses, and Back saves the
 * loadout. Click runs its names in order and returns everything they printed as one string.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SkillPageTests
{
	// The online menu with this save, its loadout's skill page open.
	private static void OpenSkillPage(string save)
	{
		Play.StartMenu(save);
		Application.LoadLevel("MultiMenu");
		Play.Frames(2);
		HostActions.Run("click SkillButton");
	}

	private static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	private static string Click(params string[] names)
	{
		return Play.Output(() => System.Array.ForEach(names, name => HostActions.Run("click " + name)));
	}

	[Fact]
	public void ACandidateShowsOnTheFirstClickAndIsEquippedOnTheSecondAndBackSavesTheLoadout()
	{
		// Level 2 and prestige 1 unlock what this test equips. Perk slot 0 starts with perk 1 and
		// is the one changed.
		OpenSkillPage("mPvpLevel=2\nmPrestige=1\nmPerkIds=1,3,5,7,6");
		string output = Click("PerkSlot0", "SkillBlock1");
		Assert.Equal("Deep Impact", Text("CurrentSkillName"));
		Assert.Equal("Shots pierce thin cover.", Text("CurrentSkillDescription"));
		Assert.NotNull(GameObject.Find("SelectBlinking"));
		// Clicking the shown block again equips it. A kill-streak slot then takes its candidate
		// through SelectButton, which also stops the blinking.
		output += Click("SkillBlock1", "KillStreakSlot2", "SkillBlock3", "SelectButton");
		Assert.Contains("[Loadout] Perk 1 -> 2", output);
		Assert.Contains("[Achievement] Equip 5 perks", output);
		Assert.Contains("[Loadout] Kill streak 3 -> 4", output);
		Assert.Equal("Orbital Laser", GameObject.Find("KillStreakSlot2").GetComponent<LoadoutSkillScript>().NameLabel.text);
		Assert.Null(GameObject.Find("SelectBlinking"));
		HostActions.Run("click BackButton");
		Assert.NotNull(GameObject.Find("SkillButton"));
		Assert.Null(GameObject.Find("SkillPage"));
		string save = File.ReadAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME));
		// The saved lists hold the first perk changed from 1 to 2 and the third kill streak
		// changed from 3 to 4.
		Assert.Contains("mPerkIds=2,3,5,7,6\n", save);
		Assert.Contains("mKillStreakIds=1,2,4\n", save);
	}

	[Fact]
	public void ACandidateAboveTheRankAndASlotAboveThePrestigeStayLocked()
	{
		// With an empty save the player's level and prestige leave block 1 and perk slot 4 locked.
		OpenSkillPage("");
		string output = Click("PerkSlot0", "SkillBlock1");
		Assert.Equal("Unlocks at level 2.", Text("CurrentSkillUnlockCondition"));
		output += Click("SkillBlock1");
		Assert.Equal("Unlocks at level 2.", UIMsgBox.instance.transform.Find("Label").GetComponent<UILabel>().text);
		Assert.DoesNotContain("[Loadout]", output);
		// The refused equip prints no loadout line and leaves perk slot 0 on id 1.
		Assert.Equal(1, GameApp.GetInstance().GetUserState().GetCurrentCustomize().mPvpSkillIdArray[0]);
		HostActions.Run("click OKButton");
		HostActions.Run("click PerkSlot4");
		Assert.Equal("This slot unlocks at prestige 1.", UIMsgBox.instance.transform.Find("Label").GetComponent<UILabel>().text);
		// Clicking the locked slot keeps the highlight on slot 0 and shows its lock icon.
		Assert.NotNull(GameObject.Find("PerkSlot0/Highlight"));
		Assert.NotNull(GameObject.Find("PerkSlot4/LockIcon"));
	}
}
