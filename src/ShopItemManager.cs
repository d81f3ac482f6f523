/*
 * Lazily created singleton that loads every shop item once, the first time GetInstance is called.
 * It builds one ShopItem per sheet row and hands out that list.
 */
using System.Collections.Generic;

    public class ShopItemManager
    {
        private List<ShopItem> mShopItemList = new List<ShopItem>();
        private static ShopItemManager mInstance;

        private ShopItemManager()
        {
            LoadConfig();
        }

        public static ShopItemManager GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new ShopItemManager();
            }
            return mInstance;
        }
    
        private void LoadConfig()
        {
            GameDataTable table = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.SHOP_ITEMS);
            if (table != null)
            {
                // The loop runs to Count - 1 exclusive, so rows 0 through Count - 2 become items
                // and the last row is not loaded.
                for (int i = 0; i < table.Count - 1; ++i)
                {
                    ShopItem item = new ShopItem();
                    item.LoadConfig(i);
                    mShopItemList.Add(item);
                }
            }
        }

        /// <summary>
        /// This returns the manager's own list, so changes a caller makes to it affect every later
        /// caller.
        /// </summary>
        public List<ShopItem> GetShopItemList()
        {
            return mShopItemList;
        }
    }
