/*
 * Holds one friend's profile as decoded from a BytesBuffer, so the read order must match the
 * server's stream. ReadRequestData reads only the profile header, and SwFriendGetRequest uses it
 * alone for pending requests. ReadData reads that header, then stats, last login time,
 * customization, optional void data and achievements.
 */
using UnityEngine;
using System;

public class OnlineFriendResponseData
{
	public int mUserId;
	public string mName;
	public int mExp;
	public byte mPrestige;
	public FriendType mPortraitType;
	public long mPortraitId;
	public string mTwitterName;
	public byte mTitleId;
	public byte mTitleFrameId;
	public OnlineCustomizeData mCustomize = new OnlineCustomizeData();
	public SwVoidResponseData mSwVoid = new SwVoidResponseData();
	public int mMaxCount;
	public int mMissionNum;
	public int mWeaponNum;
	public int mEquipNum;
	public int mSwVoidNum;
	public int mTotalPlayTime;
	public DateTime mLastLoginTime;
	public AchievementState mAchievement = new AchievementState();

	public OnlineFriendResponseData()
	{

	}

	public void ReadData(BytesBuffer bb)
	{
		ReadRequestData(bb);

		// The max count is read from a single byte, so it ranges from 0 to 255.
		mMaxCount = bb.ReadByte();
		mMissionNum = bb.ReadInt();
		mWeaponNum = bb.ReadInt();
		mEquipNum = bb.ReadInt();
		mSwVoidNum = bb.ReadInt();
		mTotalPlayTime = bb.ReadInt();

		long lastLoginTimeTicks = bb.ReadLong();
		mLastLoginTime = TimeUtil.ConvertServerTicksToLocalTime(lastLoginTimeTicks);

		OnlineCustomizeRec100 customizeRec = new OnlineCustomizeRec100(mCustomize);
		customizeRec.ReadData(bb);

		// Void data is present only when the customization carries a nonzero void ID; reading it
		// in any other case would shift every later field.
		if(mCustomize.mSwVoidId != 0)
		{
			mSwVoid.ReadData(bb);
		}

		BytesBuffer achievementBb = bb.ReadBytesBuffer();
		// An empty achievement buffer leaves mAchievement at its defaults; otherwise a type string
		// picks the record reader.
		if(achievementBb.GetBytes().Length > 0)
		{
			string achievementType = achievementBb.ReadString();
			IRecordPart achievement = RecordFactory.CreateAchievementRecord(achievementType, mAchievement);
			achievement.LoadData(achievementBb);
		}
	}

	public void ReadRequestData(BytesBuffer bb)
	{
		mUserId = bb.ReadInt();
		mName = bb.ReadStringShortLength();
		mExp = bb.ReadInt();
		mPrestige = bb.ReadByte();
		mPortraitType = (FriendType)bb.ReadByte();
		mPortraitId = bb.ReadLong();
		mTwitterName = bb.ReadStringShortLength();
		mTitleId = bb.ReadByte();
		mTitleFrameId = bb.ReadByte();
	}
}
