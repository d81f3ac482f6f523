public static class DataSheetName
{
	public const string SHOP_ITEMS = "ShopItems";
}
