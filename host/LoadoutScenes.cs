// The loadout of the online menu (its page and the perk and killstreak page), the stage's result page (the upgrade offer, the unlock list, the store page) and the weapon level-up window, as the Unity editor's prefabs would hold them: objects named as the code names them, public fields wired.
using System.Collections.Generic;
using UnityEngine;
using static MainMenuScene;

public static class LoadoutScenes
{
	public static void RegisterPrefabs()
	{
		UnityStandIn.RegisterPrefab(GameWorld.RESULT_PAGE_PREFAB, ResultPage());
		// The level-up window is a separate prefab, registered under its own path.
		GameObject levelUp = UnityStandIn.CreatePrefab("WeaponLevelUp");
		WeaponLevelUpWindow window = levelUp.AddComponent<WeaponLevelUpWindow>();
		window.WeaponIcon = Child(levelUp, "WeaponIcon").AddComponent<UISprite>();
		window.LevelLabel = Label(levelUp, "LevelLabel", "");
		// The button is named LevelUpOKButton, which is the name GameObject.Find must be given to
		// reach it.
		window.OKButton = OptionScenes.Button(levelUp, "LevelUpOKButton", "OK");
		UnityStandIn.RegisterPrefab("UI/Menu/LevelUpWindow/Prefab/WeaponLevelUp", levelUp);
	}

	// Called by the MultiMenu scene's build.
	public static void BuildLoadout()
	{
		GameObject root = new GameObject("LoadoutUI");
		// The root stays inactive until the last line of this method, so every field and child is
		// in place before it becomes active.
		root.SetActive(false);
		LoadoutUIScript loadout = root.AddComponent<LoadoutUIScript>();
		loadout.LoadoutPage = Child(root, "LoadoutPage");
		// The skill button sits inside LoadoutPage, while SkillPage is a sibling of LoadoutPage
		// under the root.
		loadout.SkillButton = OptionScenes.Button(loadout.LoadoutPage, "SkillButton", "Perks & Kill Streaks");

		GameObject page = Child(root, "SkillPage");
		page.SetActive(false);
		SkillPageScript skills = loadout.SkillPage = page.AddComponent<SkillPageScript>();
		skills.PvpSkillList = new List<LoadoutSkillScript>();
		skills.AwardSkillList = new List<LoadoutSkillScript>();
		// Creates one perk tile per entry of Global.PERK_SLOT_PRESTIGE, named PerkSlot0, PerkSlot1
		// and so on. The next loop adds exactly three killstreak tiles, named KillStreakSlot0 to
		// KillStreakSlot2.
		for (int i = 0; i < Global.PERK_SLOT_PRESTIGE.Length; i++)
		{
			skills.PvpSkillList.Add(Tile(page, "PerkSlot" + i));
		}
		for (int i = 0; i < 3; i++)
		{
			skills.AwardSkillList.Add(Tile(page, "KillStreakSlot" + i));
		}
		skills.BackButton = OptionScenes.Button(page, "BackButton", "Back");
		skills.SelectButton = OptionScenes.Button(page, "SelectButton", "Select");
		// The UISprite background goes on the SelectButton object itself, and SelectBlinking is a
		// label child beside the button's own Label.
		skills.SelectButtonBackground = skills.SelectButton.AddComponent<UISprite>();
		skills.SelectBlinking = Label(skills.SelectButton, "SelectBlinking", "(blinking)").gameObject;
		skills.SkillPanel = Child(page, "SkillPanel").AddComponent<UIDraggablePanel>();
		// The selection grid is nested under the draggable panel's object.
		skills.SkillSelectionGrid = Child(skills.SkillPanel.gameObject, "SkillSelectionGrid").AddComponent<UIGrid>();
		// The block template is its own prefab, and a null name makes Tile put the
		// LoadoutSkillScript and its labels directly on it.
		GameObject template = UnityStandIn.CreatePrefab("SkillBlock");
		Tile(template, null);
		skills.SkillBlockTemplete = template;
		skills.CurrentSkillName = Label(page, "CurrentSkillName", "");
		skills.CurrentSkillDescription = Label(page, "CurrentSkillDescription", "");
		skills.CurrentSkillUnlockTitle = Label(page, "CurrentSkillUnlockTitle", "Unlock");
		skills.CurrentSkillUnlockCondition = Label(page, "CurrentSkillUnlockCondition", "");
		root.SetActive(true);
	}

	// A skill tile: its name, the lock and the highlight; on the object itself when name is null.
	private static LoadoutSkillScript Tile(GameObject parent, string name)
	{
		// When name is null, no child is made and the script and labels go on parent itself.
		GameObject tile = name == null ? parent : Child(parent, name);
		LoadoutSkillScript script = tile.AddComponent<LoadoutSkillScript>();
		script.NameLabel = Label(tile, "NameLabel", "");
		script.LockIcon = Label(tile, "LockIcon", "Locked").gameObject;
		// The lock icon and the highlight both start inactive.
		script.LockIcon.SetActive(false);
		script.Highlight = Label(tile, "Highlight", "Selected").gameObject;
		script.Highlight.SetActive(false);
		return script;
	}

	private static GameObject ResultPage()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("ResultPageUI");
		ResultPageUI result = prefab.AddComponent<ResultPageUI>();
		// This title label is created but stored in no field.
		Label(prefab, "Title", "Stage Clear");
		result.ContinueButton = OptionScenes.Button(prefab, "ContinueButton", "Continue");

		GameObject push = Child(prefab, "UpgradePush");
		// The upgrade offer starts inactive, like the unlock list page below it.
		push.SetActive(false);
		result.UpgradePush = push.AddComponent<WeaponUpgradePushScript>();
		result.UpgradePush.CloseButton = OptionScenes.Button(push, "CloseButton", "No thanks");
		GameObject planObject = Child(push, "Plan");
		WeaponUpgradePlanScript plan = result.UpgradePush.Plan = planObject.AddComponent<WeaponUpgradePlanScript>();
		plan.BuyButton = OptionScenes.Button(planObject, "BuyButton", "Buy");
		plan.Bar = Child(planObject, "Bar").AddComponent<UISprite>();
		plan.SaleOffIcon = Child(planObject, "SaleOffIcon").AddComponent<UISprite>();
		plan.WeaponIcon = Child(planObject, "WeaponIcon").AddComponent<UISprite>();
		plan.CurrentLevel = Label(planObject, "CurrentLevel", "");
		plan.GoalLevel = Label(planObject, "GoalLevel", "");
		plan.NormalPrice = Label(planObject, "NormalPrice", "");
		plan.ReduceLine = Child(planObject, "ReduceLine").AddComponent<UISprite>();
		plan.Price = Label(planObject, "Price", "");
		// Each compare bar gets its Weapon column plus OldValue and NewValue labels through
		// Compare.
		plan.DamageCompare = Compare(planObject, "DamageCompare", Weapon.EWeaponColumn.DAMAGE);
		plan.FireRateCompare = Compare(planObject, "FireRateCompare", Weapon.EWeaponColumn.FREQUENCY);
		plan.SpeedCompare = Compare(planObject, "SpeedCompare", Weapon.EWeaponColumn.RANGE);

		GameObject unlockObject = Child(prefab, "UnlockListPage");
		unlockObject.SetActive(false);
		UnlockListPageScript unlock = result.UnlockListPage = unlockObject.AddComponent<UnlockListPageScript>();
		unlock.RankObj = Child(unlockObject, "RankObj");
		unlock.RankIcon = Child(unlock.RankObj, "RankIcon").AddComponent<UISprite>();
		unlock.RankName = Label(unlock.RankObj, "RankName", "");
		unlock.RankLevel = Label(unlock.RankObj, "RankLevel", "");
		unlock.NewEquipTable = Label(unlockObject, "NewEquipTable", "New equipment").gameObject;
		unlock.ConfirmButton = OptionScenes.Button(unlockObject, "ConfirmButton", "Confirm");
		unlock.GoCustomButton = OptionScenes.Button(unlockObject, "GoCustomButton", "Customize");
		unlock.UnlockList = Child(unlockObject, "UnlockList").AddComponent<UIGrid>();
		GameObject row = UnityStandIn.CreatePrefab("UnlockRow");
		UnlockContentScript content = row.AddComponent<UnlockContentScript>();
		content.Icon = Child(row, "Icon").AddComponent<UISprite>();
		content.Title = Label(row, "Title", "");
		content.NameLabel = Label(row, "NameLabel", "");
		// One UnlockRow prefab serves as the skill, weapon and equipment template alike.
		unlock.UnlockSkillTemplate = unlock.UnlockWeaponTemplate = unlock.UnlockEquipTemplate = row;
		unlock.EffectObj = Child(unlockObject, "EffectObj");
		// The tween list holds a single TweenPosition, added on EffectObj.
		unlock.TweenEffects = new UITweener[] { unlock.EffectObj.AddComponent<TweenPosition>() };

		GameObject iap = Child(prefab, "IapUI");
		// The Mithril page is a label child of IapUI that starts inactive and is handed to
		// IapScript.
		GameObject mithril = Label(iap, "MithrilPage", "Mithril store").gameObject;
		mithril.SetActive(false);
		iap.AddComponent<IapScript>().MithrilPage = mithril;
		return prefab;
	}

	private static PushCompareScript Compare(GameObject parent, string name, Weapon.EWeaponColumn stat)
	{
		GameObject bar = Child(parent, name);
		// Stat is set right after the component is added, together with its two value labels.
		PushCompareScript compare = bar.AddComponent<PushCompareScript>();
		compare.Stat = stat;
		compare.OldValue = Label(bar, "OldValue", "");
		compare.NewValue = Label(bar, "NewValue", "");
		return compare;
	}

	private static UILabel Label(GameObject parent, string name, string text)
	{
		// Label is Child plus a UILabel whose text is set at once. An empty string gives a label
		// that ShowObject prints without text.
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}
}
