using System;
using UnityEngine;
using Object = UnityEngine.Object;

// A hand-held gun: a row of the weapons sheet, then, once Init binds it to a player, what the player fires.
public abstract class Weapon : Object
{
	public enum EWeaponColumn
	{
		GUN_ID = 0,
		WEAPON_TYPE = 1,
		DAMAGE = 2,
		DAMAGE_TYPE = 3,
		FREQUENCY = 4,
		RANGE = 5,
		ENEGY = 6,
		UPGRADE_PRICE = 7,
		DAMAGE_UP = 8,
		INFO = 9,
	}

	protected Player player;
	protected GameWorld gameWorld;
	protected Transform gunfire;
	protected GameObject gunfireObj;
	protected Timer playSoundTimer = new Timer();
	protected GunId gunID;
	protected float damage;
	protected PlayerDamageType damageType;
	protected float attackFrenquency;
	protected float range;
	protected float enegyConsume;
	protected Vector3 aimTarget;
	protected bool attacked;
	protected float lastAttackTime;
	protected int upgradePrice;
	protected float damageUp;

	public int UnlockPVPLevel;
	public LevelID UnlockLevel;
	public string Info;

	public int Level { get; set; } = 1;

	public GunId GunID
	{
		get { return gunID; }
	}

	public float Damage
	{
		get { return damage; }
	}

	public string AimSpriteString
	{
		get { return "front star01"; }
	}

	public abstract WeaponType GetWeaponType();
	public abstract string GetAnimationSuffix();
	public abstract string GetAnimationSuffixAlter();
	public abstract EAimType GetAttackAimType();
	public abstract void CreateTrajectoryUI(GameObject avatar, GameObject gunObj, GameObject gunObjL);
	public abstract void UIInit(GameObject weaponObj, GameObject weaponObjL);
	public abstract void Loop(float deltaTime);
	public abstract void StopFire();
	public abstract void PlayIdleAnim();
	public abstract void PlaySound();
	public abstract void StopSound();
	public abstract void StopSoundForUI(GameObject avatar);
	public abstract void Attack(float deltaTime);

	public void LoadConfig(int row)
	{
		GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.WEAPONS);
		gunID = (GunId)Enum.Parse(typeof(GunId), config.GetString(row, (int)EWeaponColumn.GUN_ID));
		damage = config.GetFloat(row, (int)EWeaponColumn.DAMAGE);
		damageType = (PlayerDamageType)Enum.Parse(typeof(PlayerDamageType), config.GetString(row, (int)EWeaponColumn.DAMAGE_TYPE));
		attackFrenquency = config.GetFloat(row, (int)EWeaponColumn.FREQUENCY);
		range = config.GetFloat(row, (int)EWeaponColumn.RANGE);
		enegyConsume = config.GetFloat(row, (int)EWeaponColumn.ENEGY);
		upgradePrice = config.GetInt(row, (int)EWeaponColumn.UPGRADE_PRICE);
		damageUp = config.GetFloat(row, (int)EWeaponColumn.DAMAGE_UP);
		Info = config.GetString(row, (int)EWeaponColumn.INFO);
		UnlockLevel = LevelID.GetUnlock(gunID.ToString(), out UnlockPVPLevel);
	}

	// Going up from a level costs that level times the upgrade price.
	public int GetUpgradePriceToLevel(int oldLevel, int newLevel)
	{
		int price = 0;
		for (int level = oldLevel; level < newLevel; level++)
		{
			price += level * upgradePrice;
		}
		return price;
	}

	// One level up, no further than the plan's level.
	public void UpgradeByPlan(int planLevel)
	{
		if (Level < planLevel)
		{
			Level++;
		}
	}

	// A stat at an upgrade level: damage grows by its step each level; the others stay.
	public float GetStat(EWeaponColumn stat, int level)
	{
		switch (stat)
		{
		case EWeaponColumn.DAMAGE:
			return damage + (level - 1) * damageUp;
		case EWeaponColumn.FREQUENCY:
			return attackFrenquency;
		default:
			return range;
		}
	}

	public virtual void Init(Player player)
	{
		this.player = player;
		gameWorld = GameApp.GetInstance().GetGameWorld();
		gunfire = GetGunFire(player.GetTransform().FindChild(BoneName.Weapon).gameObject);
		lastAttackTime = Time.time - attackFrenquency;
	}

	public virtual void GunOff()
	{
		StopFire();
		StopSound();
	}

	public virtual void CreateTrajectory()
	{
	}

	public bool CoolDown()
	{
		return Time.time - lastAttackTime >= attackFrenquency;
	}

	// One frame of holding fire: the looping sound is renewed on its timer, and a shot goes out when the gun is cool.
	public void Fire(float deltaTime)
	{
		Loop(deltaTime);
		if (playSoundTimer.Ready())
		{
			playSoundTimer.Do();
			PlaySound();
		}
		if (CoolDown())
		{
			Attack(deltaTime);
		}
	}

	protected Transform GetGunFire(GameObject weaponObj)
	{
		return weaponObj.transform.FindChild(BoneName.GunFire);
	}

	// Aims along the player's facing, pitched by AngleV; aimTarget is the first thing the aim meets within range.
	protected Ray GetWeaponRay(Transform gunfire, out Vector3 dir)
	{
		Transform body = player.GetTransform();
		dir = Quaternion.AngleAxis(player.AngleV, -body.right) * body.forward;
		Ray ray = new Ray(gunfire.position, dir);
		RaycastHit hit;
		aimTarget = Physics.Raycast(ray, out hit, range, BulletRay.HIT_LAYERS) ? hit.point : ray.GetPoint(range);
		return ray;
	}

	protected DamageProperty CreateDamageProperty()
	{
		DamageProperty dp = new DamageProperty(player, (int)GetStat(EWeaponColumn.DAMAGE, Level), damageType);
		dp.isLocal = player.IsLocal();
		dp.wType = GetWeaponType();
		dp.weaponid = gunID;
		return dp;
	}
}
