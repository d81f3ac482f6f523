using UnityEngine;

/// <summary>
/// Class that is assigned to the _EffectRoot object, that initializes all of the pools of effects used.
/// </summary>
public class EffectPool : MonoBehaviour 
{
	/// <summary>
	/// The effect pools.
	/// </summary>
	private ObjectPool[] mEffectPools;
	
	/// <summary>
	/// The singleton instance.
	/// </summary>
	public static EffectPool mInstance;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>
	/// The instance.
	/// </returns>
	public static EffectPool GetInstance()
	{
		// Unity's overloaded null check means an instance whose object was destroyed is looked up
		// again by name. GameObject.Find only sees active objects, so if "_EffectRoot" is missing
		// or inactive, GetComponent throws NullReferenceException.
		if(mInstance == null)
		{
			// The cached instance is returned even before its Start has run. Until then
			// mEffectPools is null, so GetEffectPool and Loop would throw.
			mInstance = GameObject.Find("_EffectRoot").GetComponent<EffectPool>();
		}
		
		return mInstance;
	}
		
	/// <summary>
	/// Start this instance, loading effect pools
	/// </summary>
	public void Start()
	{
		//If there are effect pools, return, as there is no need to initialize more.
		if(mEffectPools != null)
			return;
	
		//Initializing the pool array
		mEffectPools = new ObjectPool[60];
		
		//Initializing the object pool for each weapon, and creating a pool of 1 for each one.
		for (int i=0; i<mEffectPools.Length; i++) 
		{
			// Every slot gets an ObjectPool, so SetRoot and Loop never meet a null entry, even for
			// slots that no Init call below touches.
			mEffectPools[i] = new ObjectPool();
		}
	
		//Weapon 1 pools
		GameObject Weapon1Effect1 = Resources.Load(EffectName.W1_SHOOT_MARK) as GameObject;
		// If the resource path is missing, Resources.Load returns null. "as GameObject" also
		// yields null when the asset is not a GameObject. Either way no error is raised here.
		mEffectPools[0].Init(EffectPoolType.W1_SHOOT_MARK.ToString(), Weapon1Effect1, 1, 0.22f);
		GameObject Weapon1Effect2 = Resources.Load(EffectName.W1_TRAJECTORY) as GameObject;
		mEffectPools[1].Init(EffectPoolType.W1_TRAJECTORY.ToString(), Weapon1Effect2, 1, 0.8f);
	
		//Weapon 4 pools
		GameObject Weapon4Effect1 = Resources.Load(EffectName.W4_SHOOT_MARK) as GameObject;
		// Slot order below does not follow weapon numbers: weapon 4 uses 16 and 17, weapon 5 uses
		// 12 to 14. Keep each index tied to its enum value, not to its position in this method.
		mEffectPools[16].Init(EffectPoolType.W4_SHOOT_MARK.ToString(), Weapon4Effect1, 1, 0.72f);
		GameObject Weapon4Effect2 = Resources.Load(EffectName.W4_TRAJECTORY) as GameObject;
		mEffectPools[17].Init(EffectPoolType.W4_TRAJECTORY.ToString(), Weapon4Effect2, 1, 0.8f);
			
		//Weapon 2 pools
		
		GameObject Weapon2Effect1 = Resources.Load(EffectName.W2_SPARK) as GameObject;
		mEffectPools[2].Init(EffectPoolType.W2_SPARK.ToString(), Weapon2Effect1, 1, 1.2f);
		GameObject Weapon2Effect2 = Resources.Load(EffectName.W2_SHOOT_MARK) as GameObject;
		mEffectPools[3].Init(EffectPoolType.W2_SHOOT_MARK.ToString(), Weapon2Effect2, 1, 0.8f);
		GameObject Weapon2Effect3 = Resources.Load(EffectName.W2_TRAJECTORY) as GameObject;
		mEffectPools[4].Init(EffectPoolType.W2_TRAJECTORY.ToString(), Weapon2Effect3, 1, 1.2f);
		
		//Weapon 3 pools
		//Rocket, explosion of 5, 7, and 9
		GameObject Weapon3Effect1 = Resources.Load(EffectName.W3_ROCKET) as GameObject;
		mEffectPools[5].Init(EffectPoolType.W3_ROCKET.ToString(), Weapon3Effect1, 1, 10f);
			
		// Recycle is set after Init, as for every other pool that turns it off: rockets, fists,
		// mines and W28/W31 rockets.
		mEffectPools[5].Recycle = false;
		
		GameObject Weapon3Effect2 = Resources.Load(EffectName.W3_ROCKET_BOOM_5) as GameObject;
		mEffectPools[6].Init(EffectPoolType.W3_ROCKET_BOOM_5.ToString(), Weapon3Effect2, 1, 5f);
			
		GameObject Weapon3Effect3 = Resources.Load(EffectName.W3_ROCKET_BOOM_7) as GameObject;
		mEffectPools[7].Init(EffectPoolType.W3_ROCKET_BOOM_7.ToString(), Weapon3Effect3, 1, 5f);
			
		GameObject Weapon3Effect4 = Resources.Load(EffectName.W3_ROCKET_BOOM_9) as GameObject;
		mEffectPools[8].Init(EffectPoolType.W3_ROCKET_BOOM_9.ToString(), Weapon3Effect4, 1, 5f);
		
		//Weapon 5 pools
		
		GameObject Weapon5Effect1 = Resources.Load(EffectName.W5_SPARK) as GameObject;
		mEffectPools[12].Init(EffectPoolType.W5_SPARK.ToString(), Weapon5Effect1, 1, 1.2f);
		GameObject Weapon5Effect2 = Resources.Load(EffectName.W5_SHOOT_MARK) as GameObject;
		mEffectPools[13].Init(EffectPoolType.W5_SHOOT_MARK.ToString(), Weapon5Effect2, 1, 0.8f);
		GameObject Weapon5Effect3 = Resources.Load(EffectName.W5_TRAJECTORY) as GameObject;
		mEffectPools[14].Init(EffectPoolType.W5_TRAJECTORY.ToString(), Weapon5Effect3, 1, 2);
		
		//Weapon 29 pools
		GameObject Weapon29Effect1 = Resources.Load(EffectName.W29_BULLET) as GameObject;
		// This pool is registered as W29_TRAJECTORY but loads the W29_BULLET resource. Callers
		// must ask for W29_TRAJECTORY to get it.
		mEffectPools[48].Init(EffectPoolType.W29_TRAJECTORY.ToString(), Weapon29Effect1, 1, 2);
		
		//Weapon 6 pools
		GameObject Weapon6Effect = Resources.Load(EffectName.W6_TRAJECTORY) as GameObject;
		mEffectPools[19].Init(EffectPoolType.W6_TRAJECTORY.ToString(), Weapon6Effect, 1, 0.8f);
		
		//Weapon 8 pools
		GameObject Weapon8Effect1 = Resources.Load(EffectName.W8_FIST) as GameObject;
		mEffectPools[21].Init(EffectPoolType.W8_FIST.ToString(), Weapon8Effect1, 1, 10f);
		mEffectPools[21].Recycle = false;
		
		GameObject Weapon8Effect2 = Resources.Load(EffectName.W8_FIST_EXP) as GameObject;
		mEffectPools[22].Init(EffectPoolType.W8_FIST_EXP.ToString(), Weapon8Effect2, 1, 10f);
		mEffectPools[22].Recycle = false;
		
		GameObject Weapon8Effect3 = Resources.Load(EffectName.W8_FIST_BOOM) as GameObject;
		mEffectPools[23].Init(EffectPoolType.W8_FIST_BOOM.ToString(), Weapon8Effect3, 1, 2f);
			
		GameObject Weapon8Effect4 = Resources.Load(EffectName.W8_FIST_BOOM_EXPLOSION) as GameObject;
		mEffectPools[24].Init(EffectPoolType.W8_FIST_BOOM_EXP.ToString(), Weapon8Effect4, 1, 2f);
		
		//Weapon 10 pools
		GameObject Weapon10Effect2 = Resources.Load(EffectName.V1_TRAJECTORY) as GameObject;
		mEffectPools[9].Init(EffectPoolType.V1_TRAJECTORY.ToString(), Weapon10Effect2, 1, 0.8f);
		
		//Weapon 11 pools
		GameObject Weapon11Effect1 = Resources.Load(EffectName.V2_SHOOT_MARK) as GameObject;
		mEffectPools[10].Init(EffectPoolType.V2_SHOOT_MARK.ToString(), Weapon11Effect1, 1, 0.22f);
		GameObject Weapon11Effect2 = Resources.Load(EffectName.V2_TRAJECTORY) as GameObject;
		mEffectPools[11].Init(EffectPoolType.V2_TRAJECTORY.ToString(), Weapon11Effect2, 1, 0.8f);
		
		//Void grenade pool
		GameObject WBEffect1 = Resources.Load(EffectName.WB_EXPLODE) as GameObject;
		mEffectPools[18].Init(EffectPoolType.WB_VOIDGRENADE.ToString(), WBEffect1, 1, 5);
		
		//Juggernog pools 
		//[20]
		GameObject Weapon7Effect2 = Resources.Load(EffectName.W7_SHOOT_MARK) as GameObject;
		mEffectPools[20].Init(EffectPoolType.W7_SHOOT_MARK.ToString(), Weapon7Effect2, 1, 1f);	
		
		GameObject Weapon5Effect4 = Resources.Load(EffectName.VD5_FLASH) as GameObject;
		mEffectPools[25].Init(EffectPoolType.VD5_FLASH.ToString(), Weapon5Effect4, 1, 2f);
			
		GameObject Weapon5Effect5 = Resources.Load(EffectName.VOID_SHOP_FLASH) as GameObject;
		// The enum member VD5_FLASH_SMALL is paired with the VOID_SHOP_FLASH resource. The enum
		// name and the resource name differ here on purpose of lookup, so search by enum value.
		mEffectPools[26].Init(EffectPoolType.VD5_FLASH_SMALL.ToString(), Weapon5Effect5, 1, 2f);
			
		GameObject Weapon7Effect3 = Resources.Load(EffectName.W7_TRAJECTORY) as GameObject;
		mEffectPools[27].Init(EffectPoolType.W7_TRAJECTORY.ToString(), Weapon7Effect3, 1, 1);
		
		GameObject Weapon15Effect1 = Resources.Load(EffectName.W15_ROCKET) as GameObject;
		mEffectPools[28].Init(EffectPoolType.W15_ROCKET.ToString(), Weapon15Effect1, 1, 10f);
		mEffectPools[28].Recycle = false;
		
		//Weapon 9 pools, Dragon's Breath Wep Effects
		
		//Weapon Bullet
		GameObject Weapon9Effect1 = Resources.Load(EffectName.W9_BULLET) as GameObject;
		mEffectPools[29].Init(EffectPoolType.W9_BULLET.ToString(), Weapon9Effect1, 1, 2);

		//Weapon Spark
		GameObject Weapon9Effect2 = Resources.Load(EffectName.W9_SPARK) as GameObject;
		mEffectPools[31].Init(EffectPoolType.W9_SPARK.ToString(), Weapon9Effect2, 1, 1f);
		
		//Weapon Extra Effect
		GameObject Weapon24Trajectory = Resources.Load(EffectName.W24) as GameObject;
		mEffectPools[32].Init(EffectPoolType.W24.ToString(), Weapon24Trajectory, 1, 2);
		GameObject Weapon24Spark = Resources.Load(EffectName.W24_SPARK) as GameObject;
		mEffectPools[33].Init(EffectPoolType.W24_SPARK.ToString(), Weapon24Spark, 1, 1);
		GameObject Weapon24Shootmark = Resources.Load(EffectName.W24_SHOOTMARK) as GameObject;
		mEffectPools[34].Init(EffectPoolType.W24_SHOOTMARK.ToString(), Weapon24Shootmark, 1, 1);
		
		//Weapon explosion
		GameObject Weapon9Explosion = Resources.Load(EffectName.W9_EXPLOSION) as GameObject;
		mEffectPools[30].Init(EffectPoolType.W9_EXPLOSION.ToString(), Weapon9Explosion, 1, 1);
			
		//Weapon 18/31 Predator Missile Pod
		GameObject Weapon17Trajectory = Resources.Load(EffectName.W17) as GameObject;
		mEffectPools[35].Init(EffectPoolType.W17_TRAJECTORY.ToString(), Weapon17Trajectory, 1, 1);
		
		GameObject Weapon17Shootmark = Resources.Load(EffectName.W17_SHOOTMARK) as GameObject;
		mEffectPools[36].Init(EffectPoolType.W17_SHOOTMARK.ToString(), Weapon17Shootmark, 1, 1);
		
		//Shop Effect
		GameObject ShopGlow = Resources.Load(EffectName.SHOP_GLOW) as GameObject;
		mEffectPools[37].Init(EffectPoolType.SHOP_GLOW.ToString(), ShopGlow, 1, 1);
		
		//Portalage Off Effect
		GameObject PortalageOff = Resources.Load(EffectName.MISSION_FAILED_END) as GameObject;
		mEffectPools[40].Init(EffectPoolType.PORTAL_OFF.ToString(), PortalageOff, 1, 2);

		//Respawn Effect 1
		GameObject Respawn1 = Resources.Load(EffectName.Respawn1) as GameObject;
		mEffectPools[38].Init(EffectPoolType.RESPAWN_1.ToString(), Respawn1, 1, 3f);
		
		//Respawn Effect 2
		GameObject Respawn2 = Resources.Load(EffectName.Respawn2) as GameObject;
		mEffectPools[39].Init(EffectPoolType.RESPAWN_2.ToString(), Respawn2, 1, 3f);
			
		//Nuke - Shard Distort Cannon
		GameObject W25_bullet = Resources.Load(EffectName.W25_BULLET) as GameObject;
		mEffectPools[41].Init(EffectPoolType.W25_BULLET.ToString(), W25_bullet, 1, 0.8f);
		
		GameObject W25_shootmark = Resources.Load(EffectName.W25_SHOOTMARK) as GameObject;
		mEffectPools[42].Init(EffectPoolType.W25_SHOOTMARK.ToString(), W25_shootmark, 1, 0.22f);
			
		//Void Tower / Defender
		GameObject W27_bullet = Resources.Load(EffectName.W27_BULLET) as GameObject;
		mEffectPools[43].Init(EffectPoolType.W27_BULLET.ToString(), W27_bullet, 1, 2);
			
		//Void Shield EXP
		GameObject VoidShieldEXP = Resources.Load(EffectName.VD6_SHIELD_EXP) as GameObject;
		mEffectPools[44].Init(EffectPoolType.VOID_SHIELD_EXP.ToString(), VoidShieldEXP, 1, 3);
			
		//Payload
		GameObject BowRocket = Resources.Load(EffectName.BOW_ROCKET) as GameObject;
		mEffectPools[45].Init(EffectPoolType.BOW_ROCKET.ToString(), BowRocket, 1, 10f);
		mEffectPools[45].Recycle = false;
			
		//Ackerz specific pools
		GameObject Weapon28Effect1 = Resources.Load(EffectName.W28_ROCKET) as GameObject;
		mEffectPools[49].Init(EffectPoolType.W28_ROCKET.ToString(), Weapon28Effect1, 1, 10f);
		mEffectPools[49].Recycle = false;
			
		GameObject Weapon28Effect2 = Resources.Load(EffectName.W28_ROCKET1) as GameObject;
		mEffectPools[50].Init(EffectPoolType.W28_ROCKET1.ToString(), Weapon28Effect2, 1, 10f);
		mEffectPools[50].Recycle = false;
		
		GameObject Weapon28Effect4 = Resources.Load(EffectName.W28_ROCKET2) as GameObject;
		mEffectPools[51].Init(EffectPoolType.W28_ROCKET2.ToString(), Weapon28Effect4, 1, 10f);
		mEffectPools[51].Recycle = false;
		
		//Proximity Mine
		GameObject Mine = Resources.Load(EffectName.MINE) as GameObject;
		// The mine is the only pool given 0 as its last Init argument. It also sets doNotDestruct
		// and turns Recycle off.
		mEffectPools[46].Init(EffectPoolType.MINE.ToString(), Mine, 1, 0f);
		mEffectPools[46].doNotDestruct = true;
		mEffectPools[46].Recycle = false;
		
		//Proximity Mine Projectile
		GameObject MineProjectile = Resources.Load(EffectName.MINEPROJECTILE) as GameObject;
		mEffectPools[47].Init(EffectPoolType.MINE_PROJECTILE.ToString(), MineProjectile, 1, 10f);
		mEffectPools[47].Recycle = false;
		
		// Stun Effect
		GameObject StunEffect = Resources.Load(EffectName.STUN_EFFECT) as GameObject;
		mEffectPools[52].Init(EffectPoolType.STUN_EFFECT.ToString(), StunEffect, 1, 10f);
		
		//Alterego pools
		GameObject W31Rocket = Resources.Load(EffectName.W31_ROCKET) as GameObject;
		mEffectPools[53].Init(EffectPoolType.W31_ROCKET.ToString(), W31Rocket, 1, 10f);
		mEffectPools[53].Recycle = false;
			
		GameObject W31RocketBoom = Resources.Load(EffectName.W31_ROCKET_BOOM) as GameObject;
		mEffectPools[54].Init(EffectPoolType.W31_ROCKET_BOOM.ToString(), W31RocketBoom, 1, 5f);
		
		//Focus Shot Pools
		GameObject ZeusWeapon30Effect2 = Resources.Load(EffectName.W30_TRAJECTORY) as GameObject;
		mEffectPools[55].Init(EffectPoolType.W30_TRAJECTORY.ToString(), ZeusWeapon30Effect2, 1, 0.8f);
		
		//Switchback Pools
		GameObject ZeusWeapon32TRAJECTORY_01 = Resources.Load(EffectName.W32_TRAJECTORY_01) as GameObject;
		mEffectPools[56].Init(EffectPoolType.W32_TRAJECTORY_01.ToString(), ZeusWeapon32TRAJECTORY_01, 1, 0.8f);
		
		GameObject ZeusWeapon32TRAJECTORY_02 = Resources.Load(EffectName.W32_TRAJECTORY_02) as GameObject;
		// This pool pairs a much larger last argument (100) than its sibling trajectory with
		// doNotDestruct. CanUseFirstOne is turned off only here.
		mEffectPools[57].Init(EffectPoolType.W32_TRAJECTORY_02.ToString(), ZeusWeapon32TRAJECTORY_02, 1, 100f);
		mEffectPools[57].doNotDestruct = true;
		mEffectPools[57].CanUseFirstOne = false;
		
		GameObject ZeusWeapon32ShootMark_01 = Resources.Load(EffectName.W32_SHOOT_MARK) as GameObject;
		mEffectPools[58].Init(EffectPoolType.W32_SHOOT_MARK.ToString(), ZeusWeapon32ShootMark_01, 1, 0.72f);
		GameObject ZeusWeapon32ShootMark_02 = Resources.Load(EffectName.W32_SHOOT_MARK02) as GameObject;
		mEffectPools[59].Init(EffectPoolType.W32_SHOOT_MARK02.ToString(), ZeusWeapon32ShootMark_02, 1, 0.72f);
		
		// SetRoot runs only after every Init, and it covers all 60 slots, including any that were
		// never initialized with an effect.
		for (int i=0; i<mEffectPools.Length; i++) 
		{
			mEffectPools[i].SetRoot(gameObject);
		}	//end for
	}	//end Start function
	
	#region Updates
	
	/// <summary>
	/// Update this instance, running the Loop function, which performs regular updates 
	/// on effects
	/// </summary>
	private void Update()
	{
		// Pools are advanced with scaled frame time, so a Time.timeScale of 0 passes no time to
		// them.
		Loop(Time.deltaTime);
	}
	
	/// <summary>
	/// Gets the respective effect pool.
	/// </summary>
	/// <returns>
	/// The effect pool.
	/// </returns>
	/// <param name='type'>
	/// The EffectPool item that is checked.
	/// </param>
	public ObjectPool GetEffectPool(EffectPoolType type)
	{
		// There is no bounds check. An enum value outside 0 to 59 throws IndexOutOfRangeException.
		// A value whose slot was never given an Init returns a pool with no effect loaded.
		return mEffectPools[(int) type];
	}
	
	/// <summary>
	/// Loop over the effect pools, so that it triggers updates on effect pools.
	/// Automatically run, but may be run externally as long as the reference to the
	/// EffectPool object is active.
	/// </summary>
	/// <param name='deltaTime'>
	/// The time elapsed since the last frame.
	/// </param>
	public void Loop(float deltaTime)
	{
		//It's a lot cleaner this way.
		foreach (ObjectPool pool in mEffectPools) 
		{
			// After Start no slot is null, so this check only matters if entries are later
			// cleared.
			if(pool != null) 
			{
				//This will take care of all effects in that pool, not just those in the pool.
				pool.AutoDestruct();
			}	//end if
		}	//end foreach
	}	//end Loop
	#endregion
}	//end class
