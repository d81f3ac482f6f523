/*
 * Tests the result page shown after the host's stage ends. It covers the list of what a clear or a
 * rank-up unlocked, the way back to the start menu, and the offer to upgrade the loadout gun for
 * mithril. Most tests enter through StageTests.Enter, force the win state and then wait out the
 * seconds before the page appears. The asserts read labels and list rows by object name.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ResultPageTests
{
	// Wins the host's stage with this save as a mission would, and waits for the result page.
	private static void Win(string save)
	{
		// The message box is added for the tests that read its label. Setting GameOverUIWin ends
		// the stage without a fight.
		GameWorld world = StageTests.Enter(StageScenes.STAGE, save);
		Object.Instantiate(Resources.Load("UI/Common/MessageBox/Prefab/MsgUI"));
		world.SetGameState(GameState.GameOverUIWin);
		Play.Seconds(3.2f);
	}

	private static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	private static string[] Rows()
	{
		// Each row reads as its title, a colon and its name, in the order the list's children are
		// found.
		return System.Array.ConvertAll(GameObject.Find("UnlockList").GetComponentsInChildren<UnlockContentScript>(), row => row.Title.text + ": " + row.NameLabel.text);
	}

	[Fact]
	public void AWonStageListsWhatItsClearUnlockedAndConfirmLeavesForTheMenu()
	{
		// This test wins by playing. It waits out the start, holds W for 45 frames to finish
		// sub-stage 3, then waits for the page.
		StageTests.Enter(StageScenes.STAGE, "mSelectedSubStageIndex=3");
		Play.Seconds(3.1f);
		StageTests.Hold(KeyCode.W, 45);
		Play.Seconds(3.2f);
		HostActions.Run("click ContinueButton");
		Assert.Equal(new[] { "Weapons: FN SCAR", "Armor: Combat Helmet" }, Rows());
		Assert.Contains("[Loading] GameOverUIWin", Play.Output(() => HostActions.Run("click ConfirmButton")));
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AClearThatUnlocksNothingLeavesAtOnceAndGoCustomAsksForTheLoadout()
	{
		// Sub-stage 1 unlocks nothing, so Continue goes straight to the menu. Sub-stage 3 unlocks
		// items, so Continue shows the list first, and GoCustomButton sets the customize flag as
		// it leaves.
		Win("mSelectedSubStageIndex=1");
		HostActions.Run("click ContinueButton");
		Assert.Equal("StartMenu", Application.loadedLevelName);
		Win("mSelectedSubStageIndex=3");
		HostActions.Run("click ContinueButton");
		HostActions.Run("click GoCustomButton");
		Assert.True(UnlockListPageScript.IsGoToCustomize);
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ARankUpListsTheRanksSkillsWeaponsAndArmorAndConfirmOnlyHidesTheList()
	{
		Win("");
		UnlockListPageScript page = ResultPageUI.mInstance.UnlockListPage;
		// A rank-up to level 2 adds rank, perk and kill-streak rows ahead of the clear's weapon
		// and armor. Confirm here only hides the list and stays on the stage.
		page.OpenByLevelUp(2);
		Assert.Equal("Corporal", Text("RankName"));
		Assert.Equal(new[] { "Perks: Deep Impact", "Kill Streaks: Orbital Laser", "Weapons: FN SCAR", "Armor: Combat Helmet" }, Rows());
		HostActions.Run("click ConfirmButton");
		Assert.False(page.gameObject.activeSelf);
		Assert.Equal(StageScenes.STAGE, Application.loadedLevelName);
	}

	[Fact]
	public void TheOfferSellsTheLoadoutGunsNextLevelAtHalfPriceInMithrilAndBuyUpgradesIt()
	{
		Win("mMithril=10");
		// The normal price of 500 is shown beside a mithril price of 3, colored cyan because the
		// balance of 10 covers it.
		Assert.Equal("500", Text("NormalPrice"));
		Assert.Equal("[00ffff]3[-]", Text("Price"));
		Assert.Equal("36", Text("DamageCompare/NewValue"));
		HostActions.Run("click BuyButton");
		Weapon gun = GameApp.GetInstance().GetUserState().GetWeapons()[GunId.M4A1];
		Assert.Equal(2, gun.Level);
		// 10 - 3 leaves 7 mithril. The gun's new level 2 is also written to the save's
		// weapon-level line.
		Assert.Equal(7, GameApp.GetInstance().GetUserState().GetMithril());
		Assert.Equal("Lv.1 > Lv.2", Text("WeaponLevelUp(Clone)/LevelLabel"));
		Assert.Null(GameObject.Find("UpgradePush"));
		Assert.Contains("mWeaponLevels=M4A1:2,FN_SCAR:1,", File.ReadAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME)));
	}

	[Fact]
	public void WithoutEnoughMithrilBuyOffersTheMithrilStoreAndUpgradesNothing()
	{
		Win("mMithril=2");
		// A balance of 2 is below the price of 3, so the price shows red and Buy offers the store,
		// leaving the level and the balance as they were.
		Assert.Equal("[ff0000]3[-]", Text("Price"));
		HostActions.Run("click BuyButton");
		Assert.Equal("Not enough mithril. Would you like to buy more?", Text("MsgUI(Clone)/Label"));
		HostActions.Run("click OKButton");
		Assert.NotNull(GameObject.Find("MithrilPage"));
		Assert.Equal(1, GameApp.GetInstance().GetUserState().GetWeapons()[GunId.M4A1].Level);
		Assert.Equal(2, GameApp.GetInstance().GetUserState().GetMithril());
	}
}
