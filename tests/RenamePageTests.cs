/*
 * Tests the online menu's rename page, opened with only a mithril balance in the save. It checks
 * the empty-name result and what the confirm button does with a hundred mithril and with less.
 * Clicks go through HostActions, and message-box text is read from standard output.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RenamePageTests
{
	[Fact]
	public void AnEmptyNameIsInvalidAndConfirmWaitsUntilTheFieldIsTouchedAgain()
	{
		EditNamePageScript page = OpenRenamePage(150);
		HostActions.Run("type Input_RegisterNickName");
		Assert.Equal("This name is not valid.", page.Register_NickNameResult.text);
		Assert.Equal(Color.red, page.Register_NickNameResult.color);
		HostActions.Run("click ConfirmBtn");
		Assert.False(UIMsgBox.instance.IsMessageShow());
		// Clicking the field again clears the invalid result, after which confirm shows a box.
		HostActions.Run("click Input_RegisterNickName");
		Assert.Equal(string.Empty, page.Register_NickNameResult.text);
		HostActions.Run("click ConfirmBtn");
		Assert.True(UIMsgBox.instance.IsMessageShow());
	}

	[Fact]
	public void WithAHundredMithrilConfirmAsksToSpendAHundred()
	{
		// With a balance of 100, confirm asks to spend 100 and offers a cancel button.
		OpenRenamePage(100);
		string output = Play.Output(() => HostActions.Run("click ConfirmBtn"));
		Assert.Contains("[MsgBox] Changing your name costs 100 mithril. Continue?", output);
		Assert.NotNull(GameObject.Find("CancelButton"));
	}

	[Fact]
	public void WithLessConfirmOffersTheMithrilShopWhichCancelDeclines()
	{
		// With 99, one short of the 100 cost, confirm offers the shop instead. Cancel closes the
		// box without opening the shop, while OK opens the mithril page and closes the box.
		OpenRenamePage(99);
		Assert.Contains("[MsgBox] Not enough mithril. Would you like to buy more?", Play.Output(() => HostActions.Run("click ConfirmBtn")));
		HostActions.Run("click CancelButton");
		Assert.Null(GameObject.Find("MithrilPage"));
		Assert.False(UIMsgBox.instance.IsMessageShow());
		HostActions.Run("click ConfirmBtn");
		HostActions.Run("click OKButton");
		Assert.NotNull(GameObject.Find("MithrilPage"));
		Assert.False(UIMsgBox.instance.IsMessageShow());
	}

	private static EditNamePageScript OpenRenamePage(int mithril)
	{
		Play.NewScene();
		File.WriteAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME), "mMithril=" + mithril + "\nEND\n");
		GameApp.GetInstance().Load();
		MainMenuScene.RegisterPrefabs();
		OptionScenes.RegisterPrefabs();
		Object.Instantiate(Resources.Load("UI/Common/MessageBox/Prefab/MsgUI"));
		Application.LoadLevel("MultiMenu");
		Play.Frames(2);
		return EditNamePageScript.mInstance;
	}
}
