/*
 * Keeps the player's whole profile in memory, from the account and server details through
 * currencies, items and the PvP loadout. Items, weapons, ranks, armor and the customize data are
 * built lazily from the game data sheets on their first get. The string fields mItemCounts,
 * mWeaponLevels, mPerkIds and mKillStreakIds hold the saved form of those objects. Changes to the
 * live objects reach those strings only through StoreItemCounts and StoreLoadout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Plain profile: every field of a plain type is saved by UserStateFile; mark session-only fields [NonSerialized].
public class UserState
{
	[NonSerialized]
	public bool bInit;

	// Language
	private EUserLanguage mUserLanguage = EUserLanguage.NOT_DEFINE;
	public EUserLanguage GetUserLanguage() { return mUserLanguage; }
	public void SetUserLanguage(EUserLanguage language) { mUserLanguage = language; }

	// Online account
	private bool mOnlineRegisted;
	/// <summary>
	/// Only set here; it is read through HasLoginOnline.
	/// </summary>
	private bool mGuestRegisted;
	private int mOnlineUserId;
	private string mOnlineEmail;
	private string mOnlineNickname;
	private string mOnlinePassword;
	public bool GetOnlineRegisted() { return mOnlineRegisted; }
	public void SetOnlineRegisted(bool registed) { mOnlineRegisted = registed; }
	public void SetGuestRegisted(bool registed) { mGuestRegisted = registed; }
	public int GetOnlineUserId() { return mOnlineUserId; }
	public void SetOnlineUserId(int userId) { mOnlineUserId = userId; }
	public string GetOnlineEmail() { return mOnlineEmail; }
	public void SetOnlineEmail(string email) { mOnlineEmail = email; }
	public string GetOnlineNickname() { return mOnlineNickname; }
	public void SetOnlineNickname(string nickname) { mOnlineNickname = nickname; }
	public string GetOnlinePassword() { return mOnlinePassword; }
	public void SetOnlinePassword(string password) { mOnlinePassword = password; }

	// Servers named by the last login reply
	private string mServerAddress;
	private int mVoidServerPort;
	private int mFriendServerPort;
	public string GetServerAddress() { return mServerAddress; }
	public void SetServerAddress(string address) { mServerAddress = address; }
	public int GetVoidServerPort() { return mVoidServerPort; }
	public void SetVoidServerPort(int port) { mVoidServerPort = port; }
	public int GetFriendServerPort() { return mFriendServerPort; }
	public void SetFriendServerPort(int port) { mFriendServerPort = port; }

	// Grants of the last login reply
	private int mBonusMithril;
	private int mCompensateMithril;
	private int mBonusGold;
	private int mCompensateGold;
	private int mCompensateExp;
	private bool mCompensateMaterial;
	public void SetBonusMithril(int mithril) { mBonusMithril = mithril; }
	public void SetCompensateMithril(int mithril) { mCompensateMithril = mithril; }
	public void SetBonusGold(int gold) { mBonusGold = gold; }
	public void SetCompensateGold(int gold) { mCompensateGold = gold; }
	public void SetCompensateExp(int exp) { mCompensateExp = exp; }
	public void SetCompensateMaterial(bool material) { mCompensateMaterial = material; }

	// Friends and invitations, as the friend server last sent them
	private Dictionary<int, OnlineFriend> mFriendDictionary = new Dictionary<int, OnlineFriend>();
	private List<OnlineFriend> mRequestList = new List<OnlineFriend>();
	/// <summary>
	/// Keeps the passed dictionary itself rather than a copy, so later edits by the caller show
	/// here.
	/// </summary>
	public void SetFriendDictionary(Dictionary<int, OnlineFriend> friends) { mFriendDictionary = friends; }
	public void SetRequestList(List<OnlineFriend> requests) { mRequestList = requests; }
	public Dictionary<int, OnlineFriend> GetFriendDictionary() { return mFriendDictionary; }
	public List<OnlineFriend> GetRequestList() { return mRequestList; }
	/// <summary>
	/// Has no setter; callers fill it through the dictionary that the getter returns.
	/// </summary>
	private Dictionary<int, int> mFriendRemainDictionary = new Dictionary<int, int>();
	public Dictionary<int, int> GetFriendRemainDictionary() { return mFriendRemainDictionary; }
	/// <summary>
	/// Keyed by user id, so adding a friend who is already present replaces the old entry instead
	/// of adding a second one.
	/// </summary>
	public void AddFriend(OnlineFriend friend) { mFriendDictionary[friend.GetUserId()] = friend; }
	/// <summary>
	/// An unknown id is not an error: Dictionary.Remove just returns false.
	/// </summary>
	public void RemoveFriendByUserId(int userId) { mFriendDictionary.Remove(userId); }
	/// <summary>
	/// Removes every request from that user, duplicates included; an unknown id changes nothing.
	/// </summary>
	public void RemoveRequestByUserId(int userId) { mRequestList.RemoveAll(request => request.GetUserId() == userId); }

	// Sent with the game-server login
	public int lastAnnouncementId;
	private int mSaveNum;
	private string mSaveIdentity;
	public int GetSaveNum() { return mSaveNum; }
	public string GetSaveIdentity() { return mSaveIdentity; }

	// Mithril
	private int mMithril;
	public int GetMithril() { return mMithril; }
	/// <summary>
	/// The balance is not checked: a price of 30 taken from 20 mithril leaves -10.
	/// </summary>
	public void BuyWithMithril(int price) { mMithril -= price; }

	// A store pack's mithril: the pack sheet's row in IAPName order.
	public void DeliverIAPItem(IAPName name)
	{
		// Column 1 of that row is the amount added, and the profile is saved straight after.
		mMithril += GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.IAP_PACKS).GetInt((int)name, 1);
		GameApp.GetInstance().Save();
	}

	// Purchases
	private bool mFirstIapSuccess;
	public void SetFirstIapSuccess(bool success) { mFirstIapSuccess = success; }
	public AnalysisManager AnalysisManager = new AnalysisManager();

	// Main menu: save identity and version, sync reminders, background login, ad reward, unlocks, tutorials
	public string readVersion = "120";
	/// <summary>
	/// Defaults to the moment this object is constructed.
	/// </summary>
	private DateTime mRemindSyncRecordTime = DateTime.Now;
	private DateTime mSyncRecordTime;
	private bool mNeedResetFriendTime;
	private long mLastLoginTicks;
	private long mNextLoginInterval;
	private bool mUnlockPackBought;
	private bool mAllUnlocked;
	private bool mSkipTutorial;
	private string mWatchedTutorials = string.Empty;
	[NonSerialized]
	public bool showRewardMsg;
	[NonSerialized]
	public int rewardNumber;
	[NonSerialized]
	public string rewardAdsName = string.Empty;
	public AchievementManager Achievement = new AchievementManager();
	/// <summary>
	/// Makes the identity once. A null or empty value gets a new Guid in format N (32 hex digits,
	/// no hyphens) and is saved at once; an existing identity is kept.
	/// </summary>
	public void CheckSaveIdentity()
	{
		if (string.IsNullOrEmpty(mSaveIdentity))
		{
			mSaveIdentity = Guid.NewGuid().ToString("N");
			GameApp.GetInstance().Save();
		}
	}
	public void InitLevelName() { }
	public void InitRank() { }
	public void v100To104MithrilHandler() { }
	public void SmoothMoveHandler() { }
	public void UnlockEquipsByLevel() { }
	public bool GetUnlockPackBought() { return mUnlockPackBought; }
	public void UnlockAllLevel_Weapons_Equips() { mAllUnlocked = true; }
	public void ClearTrialWeapon() { }
	public void ClearWeaponUpgradeID() { }
	public void SetSkipTutorial(bool skip) { mSkipTutorial = skip; }
	public string GetWatchedTutorials() { return mWatchedTutorials; }
	public void SetWatchedTutorials(string ids) { mWatchedTutorials = ids; }
	public DateTime GetRemindSyncRecordTime() { return mRemindSyncRecordTime; }
	public void SetRemindSyncRecordTime(DateTime time) { mRemindSyncRecordTime = time; }
	public void SetSyncRecordTime(DateTime time) { mSyncRecordTime = time; }
	/// <summary>
	/// Sets the flag exactly as SetNeedResetFriendTime does.
	/// </summary>
	public void CheckNeedResetFriendTime(bool needReset) { mNeedResetFriendTime = needReset; }
	public bool GetNeedResetFriendTime() { return mNeedResetFriendTime; }
	public void SetNeedResetFriendTime(bool needReset) { mNeedResetFriendTime = needReset; }
	public long GetLastLoginTicks() { return mLastLoginTicks; }
	public void SetLastLoginTicks(long ticks) { mLastLoginTicks = ticks; }
	public long GetNextLoginInterval() { return mNextLoginInterval; }
	public void SetNextLoginInterval(long ticks) { mNextLoginInterval = ticks; }
	/// <summary>
	/// True after either an account registration or a guest registration.
	/// </summary>
	public bool HasLoginOnline() { return mOnlineRegisted || mGuestRegisted; }

	// Social accounts (SocialManager)
	private FriendType mFriendType = FriendType.Invalid;
	private long mFacebookId;
	private long mGameCenterId;
	private string mTwitterName = string.Empty;
	public FriendType GetFriendType() { return mFriendType; }
	public void SetFriendType(FriendType type) { mFriendType = type; }
	public long GetFacebookId() { return mFacebookId; }
	public void SetFacebookId(long id) { mFacebookId = id; }
	public long GetGameCenterId() { return mGameCenterId; }
	public void SetGameCenterId(long id) { mGameCenterId = id; }
	public string GetTwitterName() { return mTwitterName; }
	public void SetTwitterName(string name) { mTwitterName = name; }

	// Selected stage and graphics
	private EDifficultMode mSelectedDifficultMode = EDifficultMode.NORMAL;
	/// <summary>
	/// These are bytes, so stage indexes run from 0 to 255.
	/// </summary>
	private byte mSelectedStageIndex;
	private byte mSelectedSubStageIndex;
	private bool mLowQuality;
	public EDifficultMode GetSelectedDifficultMode() { return mSelectedDifficultMode; }
	public byte GetSelectedStageIndexGeneral() { return mSelectedStageIndex; }
	public byte GetSelectedSubStageIndexGeneral() { return mSelectedSubStageIndex; }
	public bool IsLowQuality() { return mLowQuality; }

	// Battle: the loadout's gun, energy, cash, experience, and the battle items' counts ("id:count,…" in the save)
	private GunId mSelectedGun = GunId.M4A1;
	private float mEnegy = 100f;
	private int mCash;
	private int mExp;
	private string mItemCounts = string.Empty;
	/// <summary>
	/// Null until the first GetItems; StoreItemCounts does nothing while it is null.
	/// </summary>
	private Dictionary<int, Item> mItems;
	private Dictionary<GunId, Weapon> mWeapons;
	public GunId GetSelectedGun() { return mSelectedGun; }
	public float GetEnegy() { return mEnegy; }
	/// <summary>
	/// Floored at zero: 30 energy less a cost of 50 leaves 0, not -20.
	/// </summary>
	public void UseEnegy(float value) { mEnegy = Math.Max(0f, mEnegy - value); }
	/// <summary>
	/// There is no cap, so energy can rise above its starting 100.
	/// </summary>
	public void AddEnegy(float value) { mEnegy += value; }
	public int GetCash() { return mCash; }
	public void AddCash(int cash) { mCash += cash; }
	public int GetExp() { return mExp; }
	public void AddExp(int exp) { mExp += exp; }
	/// <summary>
	/// Built once, on the first call. Every row of the items sheet becomes an Item keyed by its id,
	/// and then the saved counts are applied over them. Later edits to mItemCounts do not reach a
	/// dictionary that is already built.
	/// </summary>
	public Dictionary<int, Item> GetItems()
	{
		if (mItems == null)
		{
			mItems = new Dictionary<int, Item>();
			GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.ITEMS);
			for (int row = 0; row < config.Count; row++)
			{
				Item item = new Item();
				item.LoadConfig(row);
				mItems[item.GetItemID()] = item;
			}
			// For example, "3:5,7:0" sets item 3 to 5 and item 7 to 0, and stray commas leave
			// empty entries that are skipped. A saved id missing from the sheet throws
			// KeyNotFoundException, and a pair without a colon throws IndexOutOfRangeException.
			foreach (string pair in mItemCounts.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] idAndCount = pair.Split(':');
				mItems[int.Parse(idAndCount[0])].SetCount(int.Parse(idAndCount[1]));
			}
		}
		return mItems;
	}
	/// <summary>
	/// Rewrites mItemCounts from every item, zero counts included, in the dictionary's enumeration
	/// order.
	/// </summary>
	public void StoreItemCounts()
	{
		if (mItems != null)
		{
			List<string> pairs = new List<string>();
			foreach (Item item in mItems.Values)
			{
				pairs.Add(item.GetItemID() + ":" + item.GetCount());
			}
			mItemCounts = string.Join(",", pairs);
		}
	}
	/// <summary>
	/// Built once: one weapon per row of the weapons sheet, keyed by GunID, where a later row with
	/// the same GunID replaces an earlier one. The saved levels are applied after that.
	/// </summary>
	public Dictionary<GunId, Weapon> GetWeapons()
	{
		if (mWeapons == null)
		{
			mWeapons = new Dictionary<GunId, Weapon>();
			GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.WEAPONS);
			for (int row = 0; row < config.Count; row++)
			{
				Weapon weapon = WeaponFactory.GetInstance().CreateWeapon(row);
				mWeapons[weapon.GunID] = weapon;
			}
			foreach (string pair in mWeaponLevels.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] gunAndLevel = pair.Split(':');
				// The gun is parsed from its GunId name, which is how StoreLoadout writes it. An
				// unknown name throws ArgumentException, and a gun missing from the sheet throws
				// KeyNotFoundException.
				mWeapons[(GunId)Enum.Parse(typeof(GunId), gunAndLevel[0])].Level = int.Parse(gunAndLevel[1]);
			}
		}
		return mWeapons;
	}

	// PvP: level, prestige, the loadout's perk and killstreak ids by slot ("id,…" in the save), the guns' levels ("gun:level,…")
	private int mPvpLevel = 1;
	private int mPrestige;
	/// <summary>
	/// One id per perk slot, five by default. Slots not yet open keep their ids here; StoreLoadout
	/// leaves them untouched.
	/// </summary>
	private string mPerkIds = "1,3,5,7,2";
	private string mKillStreakIds = "1,2,3";
	private string mWeaponLevels = string.Empty;
	private OnlineCustomizeData mCustomize;
	private PvpSkillManager mPvpSkillManager;
	private List<Rank> mRanks;
	private List<Armor>[] mArmor;
	/// <summary>
	/// Created on the first request and kept after that.
	/// </summary>
	public PvpSkillManager GetPvpSkillManager() { return mPvpSkillManager ?? (mPvpSkillManager = new PvpSkillManager()); }
	public int GetLowestPrestigeForPerk(int slot) { return Global.PERK_SLOT_PRESTIGE[slot]; }
	/// <summary>
	/// mPvpLevel counts from 1: level 1 reads the first rank, while level 0 or a level above the
	/// rank count throws.
	/// </summary>
	public Rank GetRank() { return GetRankList()[mPvpLevel - 1]; }
	public void ChangePerk(short oldId, int newId) { Debug.Log("[Loadout] Perk " + oldId + " -> " + newId); }
	public void ChangeKillStreak(short oldId, int newId) { Debug.Log("[Loadout] Kill streak " + oldId + " -> " + newId); }

	// The perk slots open at the user's prestige; the others wait for theirs.
	public OnlineCustomizeData GetCurrentCustomize()
	{
		if (mCustomize == null)
		{
			mCustomize = new OnlineCustomizeData();
			// Keeps only the first k perk ids, where k is how many entries of PERK_SLOT_PRESTIGE
			// are at or below mPrestige. This matches the open slots only while that table rises
			// slot by slot. For example, with slot prestiges {0,0,5,10,20} and prestige 5, k is 3
			// and the array keeps 1,3,5.
			mCustomize.mPvpSkillIdArray = Array.ConvertAll(mPerkIds.Split(','), short.Parse)[..Array.FindAll(Global.PERK_SLOT_PRESTIGE, prestige => prestige <= mPrestige).Length];
			// Kill streaks are all kept, three by default.
			mCustomize.mAwardSkillIdArray = Array.ConvertAll(mKillStreakIds.Split(','), short.Parse);
		}
		return mCustomize;
	}

	/// <summary>
	/// Overwrites only as many leading perk ids as the customize data holds, so closed slots keep
	/// their saved choice. For example, "1,3,5,7,2" with the customize data {4,6} becomes
	/// "4,6,5,7,2". Kill streaks are replaced whole. Weapon levels are rewritten as name:level for
	/// every weapon, but only once GetWeapons has built them.
	/// </summary>
	public void StoreLoadout()
	{
		if (mCustomize != null)
		{
			string[] perks = mPerkIds.Split(',');
			Array.Copy(Array.ConvertAll(mCustomize.mPvpSkillIdArray, id => id.ToString()), perks, mCustomize.mPvpSkillIdArray.Length);
			mPerkIds = string.Join(",", perks);
			mKillStreakIds = string.Join(",", mCustomize.mAwardSkillIdArray);
		}
		if (mWeapons != null)
		{
			List<string> levels = new List<string>();
			foreach (Weapon weapon in mWeapons.Values)
			{
				levels.Add(weapon.GunID + ":" + weapon.Level);
			}
			mWeaponLevels = string.Join(",", levels);
		}
	}

	/// <summary>
	/// Built once from the ranks sheet in row order, with column 0 as the id and column 1 as the
	/// name. GetRank indexes this list by level.
	/// </summary>
	public List<Rank> GetRankList()
	{
		if (mRanks == null)
		{
			mRanks = new List<Rank>();
			GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.RANKS);
			for (int row = 0; row < config.Count; row++)
			{
				Rank rank = new Rank();
				rank.rankID = config.GetInt(row, 0);
				rank.rankName = config.GetString(row, 1);
				mRanks.Add(rank);
			}
		}
		return mRanks;
	}

	/// <summary>
	/// One list per BodyType below MaxNum, each holding that body part's armors in sheet order. An
	/// armor whose type is MaxNum or higher throws IndexOutOfRangeException.
	/// </summary>
	public List<Armor>[] GetArmor()
	{
		if (mArmor == null)
		{
			mArmor = new List<Armor>[(int)BodyType.MaxNum];
			for (int i = 0; i < mArmor.Length; i++)
			{
				mArmor[i] = new List<Armor>();
			}
			GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.ARMORS);
			for (int row = 0; row < config.Count; row++)
			{
				Armor armor = new Armor(config, row);
				mArmor[(int)armor.GetArmorType()].Add(armor);
			}
		}
		return mArmor;
	}

	/// <summary>
	/// All the work is done by UserStateFile.Reset.
	/// </summary>
	public void Init()
	{
		UserStateFile.Reset(this);
	}
}
