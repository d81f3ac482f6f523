/*
 * Checks that the shop list built from the game data gives the flask row's name, id, count,
 * prices, icon and description. It then reads ShopItem's private instance fields through
 * reflection to show that neither the gold nor the mithril price is held as its plain number.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

public class ShopItemTests
{
	[Fact]
	public void TheShopGivesTheSheetRowsAndHoldsPricesOnlyEncoded()
	{
		GameDataManager.GetInstance().Init();
		LocalizationManager.GetInstance().currentLanguage = EUserLanguage.ENGLISH;
		List<ShopItem> items = ShopItemManager.GetInstance().GetShopItemList();
		Assert.Equal(5, items.Count);
		ShopItem flask = items[4];
		Assert.Equal(new object[] { "LOC_ITEM_NAME_MONEY_FLASK", 4, 1, 1500, 3, "icon_item_flask_gold", "Raises the gold you earn for one battle." },
			new object[] { flask.GetName(), flask.GetItemID(), flask.GetCount(), flask.GetGold(), flask.GetMithril(), flask.GetIconName(), flask.GetDescription() });
		List<string> held = new List<string>();
		foreach (FieldInfo field in typeof(ShopItem).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			held.Add(Convert.ToString(field.GetValue(flask)));
		}
		Assert.DoesNotContain("1500", held);
		Assert.DoesNotContain("3", held);
	}
}
