using System.Collections.Generic;
using UnityEngine;

public class Player : GameUnit
{
	public static PlayerState IDLE_STATE = new PlayerIdleState();
	public static PlayerState RUN_STATE = new PlayerRunState();
	public static PlayerState ATTACK_STATE = new PlayerAttackState();
	public static PlayerState DEAD_STATE = new PlayerDeadState();
	public static PlayerState FREEZE_STATE = new PlayerFreezeState();
	public static PlayerState GET_ON_CARRIER_STATE = new PlayerGetOnCarrierState();
	public static PlayerState GET_OFF_CARRIER_STATE = new PlayerGetOffCarrierState();

	public const string VEHICLE_PREFAB_FOLDER = "Vehicle/";

	protected const int BASE_HP = 500;
	protected const float BASE_SPEED = 5f;
	protected const float KILL_RECOVERY = 0.1f;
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
	public Vehicle mVehicle;
	public EPlayerVehicleState mVehicleState;
	public TeamName Team;
	protected SwVoidHeavy mSwVoid;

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

	public CharacterController GetCharacterController()
	{
		return cc;
	}

	public NavMeshObstacle GetNavMeshObstacle()
	{
		return entityObject.GetComponent<NavMeshObstacle>();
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
		if (mVehicle != null)
		{
			mVehicle.Loop();
		}
	}

	// Calls a vehicle of this type out: it opens before the player, who boards it once it is open.
	public void CallVehicle(EVehicleType type)
	{
		if (mVehicle != null || !InPlayingState())
		{
			return;
		}
		Vehicle vehicle = type == EVehicleType.LONG_SWORD ? (Vehicle)new VehicleLongSword() : new VehicleATVMini();
		vehicle.Init(Object.Instantiate(Resources.Load(VEHICLE_PREFAB_FOLDER + type)) as GameObject);
		vehicle.Open(this);
	}

	// Takes the passenger seat of a Long Sword whose driver is on.
	public void GetOnCannon(VehicleLongSword carrier)
	{
		if (mVehicle != null || !carrier.CanGetOn())
		{
			return;
		}
		VehicleLongSwordCannon cannon = new VehicleLongSwordCannon(carrier);
		cannon.Init(carrier.GetTransform().FindChild(VehicleLongSwordCannon.TURRET).gameObject);
		cannon.Open(this);
	}

	// The driver's vehicle takes the driver's facing and moves with the move keys.
	public void Drive()
	{
		mVehicle.GetTransform().rotation = entityTransform.rotation;
		entityTransform.localRotation = Quaternion.identity;
		mVehicle.Move(mVehicle.GetTransform().rotation * mMoveDirection.normalized);
	}

	public void StopWalkSound()
	{
		AudioManager.GetInstance().StopSound(AudioName.PLAYER_FOOTSTEP, entityObject);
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
		if (mState == GET_ON_CARRIER_STATE && mVehicle.AbsorbDamage(dp.damage, dp.attackerGameUnit.GetPosition()))
		{
			// A hit that uses up the ride time destroys the vehicle under its rider.
			if (mVehicle.GetRemainTimePercentage() <= 0f)
			{
				mVehicle.DeadOff();
				SetState(GET_OFF_CARRIER_STATE);
			}
			return;
		}
		ShieldScript shield = mSwVoid == null ? null : mSwVoid.GetShield();
		if (shield != null && shield.shieldCurrentHP > 0)
		{
			shield.AbsorbDamage(dp.damage);
			return;
		}
		hp = Mathf.Max(0, hp - dp.damage);
		if (hp == 0)
		{
			StopFire();
			SetState(DEAD_STATE);
		}
	}

	// Back in play at the spawn with full HP.
	public void Rebirth()
	{
		hp = maxHp;
		entityTransform.position = GameObject.Find(GameWorld.PLAYER_SPAWN).transform.position;
		SetState(IDLE_STATE);
	}

	// A kill heals a share of the max HP.
	public void RecoveryWhenMakeKills()
	{
		AddHp((int)(maxHp * KILL_RECOVERY));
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

	// The crosshair's hit mark and the vehicle's shield flash: the HUD has neither.
	public void HitTargetShowCrossHit(bool critical)
	{
	}

	public void ShowDefent()
	{
	}
}
