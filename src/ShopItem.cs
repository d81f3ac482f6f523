/*
 * Holds one row of the shop items sheet. LoadConfig reads the name, item ID, count, gold and
 * mithril prices, icon and description key from that row. The two prices are stored as strings
 * encrypted with AntiCracking and are decrypted on every read.
 */
using System;
using System.Text;

    public class ShopItem
    {

        /// <summary>
        /// These are the column indexes into the sheet. ItemAnalysisID and ItemBuffDesc are never
        /// read here.
        /// </summary>
        public enum EShopItemColumn
        {
            ItemAnalysisID = 0,
            ItemName       = 1,
            ItemID         = 2,
            ItemCount      = 3,
            ItemPrice      = 4,
			ItemMithril    = 5,
			ItemIcon       = 6,
            ItemDescription = 7,
            ItemBuffDesc = 8
        }

		protected String mName;
		protected int mItemID;
		protected int mCount;		
		protected string mDescription;
		
		
		protected string _mGold;
		protected string _mMithril;
		
		/// <summary>
		/// Each set encrypts the int into _mGold, and each get decrypts it back. Both use the same
		/// fixed second argument.
		/// </summary>
		protected int mGold
		{		
			get {return AntiCracking.DecryptBufferStr(_mGold, "shuliang");} 
			set {_mGold = AntiCracking.CryptBufferStr(value, "shuliang");}	
		}
		protected int mMithril
		{		
			get {return AntiCracking.DecryptBufferStr(_mMithril, "shuliang");} 
			set {_mMithril = AntiCracking.CryptBufferStr(value, "shuliang");}	
		}
		
		
        protected String mIconName;
        public ShopItem()
        {

        }

        /// <summary>
        /// If the table is missing, every field keeps its earlier value.
        /// </summary>
        public void LoadConfig(int row)
        {
            GameDataTable table = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.SHOP_ITEMS);
            if (table != null)
            {
                mName = table.GetString(row, (int)EShopItemColumn.ItemName);
				mItemID = table.GetInt(row, (int)EShopItemColumn.ItemID);
                mCount = table.GetInt(row, (int)EShopItemColumn.ItemCount);
				mGold = table.GetInt(row, (int)EShopItemColumn.ItemPrice);
			    mMithril = table.GetInt(row, (int)EShopItemColumn.ItemMithril);
                mIconName = table.GetString(row, (int)EShopItemColumn.ItemIcon);
                mDescription = table.GetString(row, (int)EShopItemColumn.ItemDescription);
            }
        }

        public String GetName()
        {
            return mName;
        }

        public int GetItemID()
        {
            return mItemID;
        }

        public int GetCount()
        {
            return mCount;
        }
		
		public int GetGold()
		{
			return mGold;
		}
		
		public int GetMithril()
		{
			return mMithril;
		}

        public String GetIconName()
        {
            return mIconName;
        }

        /// <summary>
        /// mDescription is a localization key, so every call looks up the current localized text.
        /// </summary>
        public String GetDescription()
        {

            return LocalizationManager.GetInstance().GetString(mDescription);
        }
    }
