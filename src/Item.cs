/*
 * Item loaded from the equipment tables. LoadConfig fills its ID, type, icon and a SkillGroup of
 * stat bonuses and skills, then takes its name and texts from the shop table. TakeOn applies the
 * group to a PlayerSkill and TakeOff removes it. Count changes through SetCount, AddCount, Use and
 * OnUsed.
 */
using UnityEngine;

public class Item
{
	public enum ItemType 
	{
		Flask = 1,
		Potion = 2,
	}

	public enum EItemColumn
	{
		ItemID = 0,
		ItemType = 1,
		ItemSkillId = 2,
		FINAL_DAMAGE = 3,
		FINAL_RES = 4,
		MONEY_BOOTH = 5,
		EXP_BOOTH = 6,
		ItemIcon = 7,
	}

	protected string mName;
	protected string mDescription;
	protected string mBuffDesc;
	protected int mItemID;
	protected ItemType mItemType;
	protected SkillsType mFlaskSkillsType;
	protected int mCount;
	protected int mEquipCount;
	protected int mExternalId;
	protected string mIconName;

	protected SkillGroup mSkillGroup = new SkillGroup();
	
	public Item()
	{
		
	}
	
	public void LoadConfig(int row)
	{
		// Xml Parse
		GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.ITEMS);
		if(config != null)
		{
			mItemID = config.GetInt(row, (int)EItemColumn.ItemID);
			mSkillGroup.source = "Item " + mItemID;
			mItemType = (ItemType)config.GetInt(row, (int)EItemColumn.ItemType);
			mIconName = config.GetString(row, (int)EItemColumn.ItemIcon);
			
			mEquipCount = 1;
			// A blank cell skips the skill, and so does an ID of 0.
			if(config.GetString(row, (int)EItemColumn.ItemSkillId) != "")
			{
				mExternalId = config.GetInt(row, (int)EItemColumn.ItemSkillId); 
				if(mExternalId != 0)
				{
					mSkillGroup.InitSkillInfo(mExternalId);
				}
			}
			
			// Walks the four stat columns FINAL_DAMAGE through EXP_BOOTH. Each column's enum name
			// is parsed as a SkillsType name, so SkillsType needs members with the same names or
			// Enum.Parse throws.
			for (EItemColumn index= EItemColumn.FINAL_DAMAGE;index <= EItemColumn.EXP_BOOTH;index++) 
			{
				if(config.GetString(row, (int)index) != "")
				{
					float value = config.GetFloat(row, (int)index);
					if(value != 0)
					{
						SkillsType type = (SkillsType)System.Enum.Parse(typeof(SkillsType), index.ToString());
						mSkillGroup.AddStaticSkill(type, value);
						if(mItemType == ItemType.Flask)
						{
							// For a flask, the last nonzero stat column decides the flask skill
							// type.
							mFlaskSkillsType = type;
						}
					}
				}
			}
		}

		// Xml Parse
		config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.SHOP_ITEMS);
		if(config != null)
		{
			// Rows 0 through Count-2 are compared by item ID, and a later match overwrites an
			// earlier one.
			for (int i = 0; i < config.Count - 1; ++i) {
				int itemID = config.GetInt (i, (int)ShopItem.EShopItemColumn.ItemID);
				if (itemID == mItemID) {
					mName = config.GetString (i, (int)ShopItem.EShopItemColumn.ItemName);
					mDescription = config.GetString (i, (int)ShopItem.EShopItemColumn.ItemDescription);
					if (mItemType == ItemType.Flask)
				    	mBuffDesc = config.GetString (i, (int)ShopItem.EShopItemColumn.ItemBuffDesc);
				}
			}
		}
	}

	public void TakeOn(PlayerSkill playerSkill)
	{
		mSkillGroup.InitToPlayerSkill(playerSkill);
	}
	
	public void TakeOff()
	{
		mSkillGroup.UninitFromPlayerSkill();
	}

    public int GetItemID()
    {
        return mItemID;
    }
	
	public ItemType GetItemType()
	{
		return mItemType;
	}
	public SkillsType GetFlaskSkillsType()
	{
		return mFlaskSkillsType;
	}
	
	public int GetCount()
	{
		return mCount;
	}
	
	public void SetCount(int count)
	{
		this.mCount = count;
	}
	
	public void AddCount(int value)
	{
		this.mCount += value;
	}
	
	public void Use(int value)
	{
		// Clamped at zero, e.g. count 2 after Use(5) is 0.
		this.mCount = Mathf.Max(0, this.mCount - value);
	}	
	
	public int GetExternalId()
	{
		return mExternalId;
	}
	
	public string GetIconName()
	{
		return mIconName;
	}
	
	public int GetEquipCount()
	{
		return mEquipCount;
	}
	
	public void OnUsed(bool isCopy)
	{
		// A normal use needs a count above 0 and spends one; a copy use activates the skills
		// without changing the count.
		if( !isCopy )
		{
			if(mCount > 0)
			{
				mCount--;
				foreach (AdvancedSkill skill in mSkillGroup.GetAdvancedSkills())
				{
					skill.Active();
				}
			}
		}else{
			foreach (AdvancedSkill skill in mSkillGroup.GetAdvancedSkills())
			{
				skill.Active();
			}
		}
	}
	public bool IsHpRestore()
	{
		foreach (AdvancedSkill skill in mSkillGroup.GetAdvancedSkills())
		{
			if(skill.IsHpRestore())
				return true;
		}
		return false;
	}
	public float GetEffectTime()
	{
		// Returns the wait time of the first skill that ends on WAIT_TIME, or 0 if none does.
		foreach (AdvancedSkill skill in mSkillGroup.GetAdvancedSkills())
		{
			if(skill.GetOffTriggerType() == AdvancedSkill.EOffTriggerType.WAIT_TIME)
				return skill.GetOffTriggerTime();
		}
		return 0f;
	}
	public string GetItemName(){
		// Name and description are given only for potions; flask names go through
		// GetFlaskItemName.
		if(mItemType == ItemType.Potion)
			return LocalizationManager.GetInstance().GetString(mName);
		return string.Empty;
	}
	public string GetItemDescription(){
		if(mItemType == ItemType.Potion)
			return LocalizationManager.GetInstance().GetString(mDescription);
		return string.Empty;
		
	}
	public string GetBuffDesc(){
		if (mItemType == ItemType.Flask)
			return LocalizationManager.GetInstance().GetString(mBuffDesc);
		return string.Empty;
	}
	public string GetFlaskItemName()
	{
		return LocalizationManager.GetInstance().GetString(mName);	
	}
}
