using System.Collections.Generic;
using UnityEngine;

public class Player : GameUnit
{
	public static PlayerState IDLE_STATE = new PlayerIdleState();
	public static PlayerState RUN_STATE = new PlayerRunState();
	public static PlayerState ATTACK_STATE = new PlayerAttackState();
	public static PlayerState DEAD_STATE = new PlayerDeadState();

	protected const int BASE_HP = 500;
	protected const float BASE_SPEED = 5f;
	protected const float COMBO_TIME = 2f;

	protected UserState mUserState;
	protected PlayerState mState;
	protected PlayerSkill mSkills;
	protected Weapon mWeapon;
	protected int hp;
	protected int maxHp;
	protected float mAngleV;
	// Input of this frame: the move direction in the player's own frame, and whether fire is held.
	protected Vector3 mMoveDirection;
	protected bool mFiring;
	protected int mHitEnemyCount;
	protected int mAttackCount;
	protected int mCombo;
	protected int mMaxCombo;
	protected float mLastHitTime;
	protected float mTotalMoveDistance;
	protected int mPickupCash;
	protected Dictionary<LootType, int> mPickNum = new Dictionary<LootType, int>();
	protected int mChannelID;
	protected List<Item> mBattleItems = new List<Item>();
	protected Dictionary<int, BattleItem> mBattleItemEffects = new Dictionary<int, BattleItem>();
	public bool IsBoss;

	public int Hp
	{
		get { return hp; }
	}

	public int MaxHp
	{
		get { return maxHp; }
	}

	public float AngleV
	{
		get { return mAngleV; }
	}

	public virtual void Init(GameObject gObject, UserState userState)
	{
		SetObject(gObject);
		cc = gObject.GetComponent<CharacterController>();
		mUserState = userState;
		mSkills = new PlayerSkill(this);
		hp = maxHp = BASE_HP;
		foreach (Item item in userState.GetItems().Values)
		{
			if (item.GetCount() > 0)
			{
				item.TakeOn(mSkills);
				mBattleItems.Add(item);
				BattleItem effect = new BattleItem();
				effect.Init(item.GetItemID(), this);
				mBattleItemEffects[item.GetItemID()] = effect;
			}
		}
		mWeapon = userState.GetWeapons()[userState.GetSelectedGun()];
		mWeapon.Init(this);
		HealBagAnimationScript healBag = gObject.GetComponentInChildren<HealBagAnimationScript>();
		if (healBag != null)
		{
			healBag.player = this;
			healBag.Init();
		}
		SetState(IDLE_STATE);
	}

	public virtual bool IsLocal()
	{
		return false;
	}

	public virtual int GetChannelID()
	{
		return mChannelID;
	}

	public UserState GetUserState()
	{
		return mUserState;
	}

	public PlayerSkill GetSkills()
	{
		return mSkills;
	}

	public Weapon GetWeapon()
	{
		return mWeapon;
	}

	public void SetState(PlayerState state)
	{
		mState = state;
	}

	public override bool InPlayingState()
	{
		return mState != DEAD_STATE;
	}

	public bool IsMoving()
	{
		return mMoveDirection != Vector3.zero;
	}

	public bool IsFiring()
	{
		return mFiring;
	}

	public virtual void Loop(float deltaTime)
	{
		mSkills.Loop();
		foreach (BattleItem effect in mBattleItemEffects.Values)
		{
			effect.CheckTimer();
		}
		mState.NextState(this, deltaTime);
	}

	public void Move(float deltaTime)
	{
		Speed = BASE_SPEED * (1f + mSkills.GetSkill(SkillsType.SPEED_BOOTH));
		Vector3 from = entityTransform.position;
		cc.Move(entityTransform.rotation * mMoveDirection.normalized * Speed * deltaTime);
		mTotalMoveDistance += Vector3.Distance(from, entityTransform.position);
	}

	public void Fire(float deltaTime)
	{
		if (mWeapon.CoolDown())
		{
			mAttackCount++;
		}
		mWeapon.Fire(deltaTime);
	}

	public void StopFire()
	{
		mWeapon.StopFire();
		mWeapon.StopSound();
	}

	// Uses the battle item in that slot; the item itself refuses when none is left.
	public void UseItem(int slot)
	{
		if (slot >= mBattleItems.Count || !InPlayingState())
		{
			return;
		}
		Item item = mBattleItems[slot];
		int count = item.GetCount();
		item.OnUsed(false);
		if (item.GetCount() < count)
		{
			if (mSkills.mItemSpeedUp != null)
			{
				mSkills.mItemSpeedUp.AddStack();
			}
			mBattleItemEffects[item.GetItemID()].TakeOn();
		}
	}

	public void AddHp(int value)
	{
		hp = Mathf.Min(maxHp, hp + value);
	}

	public override void OnHit(DamageProperty dp)
	{
		if (!InPlayingState())
		{
			return;
		}
		hp = Mathf.Max(0, hp - dp.damage);
		if (hp == 0)
		{
			StopFire();
			SetState(DEAD_STATE);
		}
	}

	// A hit within COMBO_TIME of the last one carries the combo on.
	public void HitEnemy()
	{
		mHitEnemyCount++;
		mCombo = Time.time - mLastHitTime <= COMBO_TIME ? mCombo + 1 : 1;
		mLastHitTime = Time.time;
		mMaxCombo = Mathf.Max(mMaxCombo, mCombo);
	}

	// A pick-up collected: counted by its loot type, with the cash it gave.
	public void PickUp(LootType type, int cash)
	{
		mPickNum[type] = GetPickNum(type) + 1;
		mPickupCash += cash;
	}

	public int GetPickNum(LootType type)
	{
		int count;
		mPickNum.TryGetValue(type, out count);
		return count;
	}

	public int GetPickupCash()
	{
		return mPickupCash;
	}

	public int GetMaxCombo()
	{
		return mMaxCombo;
	}

	public int GetAttackCount()
	{
		return mAttackCount;
	}

	public int GetHitEnemyCount()
	{
		return mHitEnemyCount;
	}

	public float GetTotalMoveDistance()
	{
		return mTotalMoveDistance;
	}
}
