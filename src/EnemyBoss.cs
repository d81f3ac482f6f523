/*
 * Base class for boss enemies: it adds a mind state (normal or rage), a shield-style defend
 * effect, contact damage and staged hit reactions on top of Enemy. Init calls base.Init, puts the
 * object on the boss layer and lets subclasses fill parameters through loadParameters. Each frame
 * DoLogic advances the second animation, then the base enemy logic, then the contact check. Damage
 * takes one of two paths: OnHit subtracts HP locally and passes on to OnHitResponse with 0 once HP
 * runs out, while OnHitResponse sets the HP it is given and, at exactly 0, grants rewards and
 * enters the dead state. The coop methods and HandleMessage switch to named states and send
 * network requests.
 */
using UnityEngine;

public abstract class EnemyBoss : Enemy
{
	public enum MindState
	{
		NORMAL = 0,
		RAGE1 = 1,
		RAGE2 = 2,
		
		Count,
	}
	
	/// <summary>
	/// Holds the two shield effect objects of one boss; Init must run before ShowDefend or any use
	/// of bornDefentObj, because both objects are created there, and it needs the boss's bipObject
	/// to exist already.
	/// </summary>
	public class BossDefend
	{
		private Enemy mBoss;
		
		public GameObject defendObj;
		public GameObject bornDefentObj;
		
		private float mLastDefendTime;
		
		public void Init(Enemy boss)
		{
			mBoss = boss;
			GameObject shieldPrefab = Resources.Load( EffectName.Boss_Shield ) as GameObject;
			// The shield is spawned 2 units below the bip object and parented to it, so it follows
			// the boss's body while hidden or shown.
			defendObj = Object.Instantiate(shieldPrefab, mBoss.bipObject.transform.position + Vector3.down * 2, Quaternion.identity) as GameObject;
			defendObj.transform.parent = mBoss.bipObject.transform;
			defendObj.SetActive(false);
			
			GameObject bornShieldPrefab = Resources.Load( EffectName.Boss_Born_Shield ) as GameObject;
			bornDefentObj = Object.Instantiate(bornShieldPrefab) as GameObject;
			bornDefentObj.SetActive(false);
			
			// With the 0.2 second timer, repeated hits show the shield at most once per 0.2
			// seconds.
			showDefendTimer.SetTimer(0.2f);
		}
		
		public Timer showDefendTimer = new Timer(0.2f);
		
		public void ShowDefend()
		{
			if (showDefendTimer.Ready() == true)
            {
                // Deactivating first makes the activation a fresh one, so whatever runs on enable
                // starts over on each accepted hit.
                defendObj.SetActive(false);
				defendObj.SetActive(true);
                showDefendTimer.Do();
            }
		}
		
		public void SetDefendTimeNow()
		{
			mLastDefendTime = Time.time;
		}
		
		/// <summary>
		/// Seconds since the last SetDefendTimeNow; before the first call mLastDefendTime is 0, so
		/// this returns the whole Time.time.
		/// </summary>
		public float GetDefendDuration()
		{
			return Time.time - mLastDefendTime;
		}
	}
	
	/// <summary>
	/// Deals contact damage to the local player whenever the boss is alive and the player stands
	/// within the radius, no more often than the timer allows (2 seconds after Init).
	/// </summary>
	public class BossTouch
	{
		public Enemy mBoss;
		private Player mLocalPlayer;
		public int mTouchDamage;
		public float mTouchRadiusSqr;
		
		public float mTouchKnockSpeed;
		
		private PlayerDamageType mPlayerDamageType;
		
		public Timer mTouchTimer = new Timer();
		
		public void Init(Enemy boss, Player player, BossParameter param, int damageIndex, float radius, float knockSpeed)
		{
			mTouchTimer.SetTimer(2.0f);
			
			mBoss = boss;
			mLocalPlayer = player;
			mTouchDamage = param.GetDamage(damageIndex);
			// The squared radius is stored so Update can compare it with sqrMagnitude; e.g. a
			// radius of 3 stores 9, and a player 2.5 away gives 6.25 < 9, which is a hit.
			mTouchRadiusSqr = radius * radius;
			
			mTouchKnockSpeed = knockSpeed;
			
			mPlayerDamageType = param.GetDamageType(damageIndex);
		}
		
		public void Update()
		{
			if(!mBoss.IsDead)
			{
				if(mTouchTimer.Ready())
				{
					Vector3 delta = mLocalPlayer.GetTransform().position - mBoss.GetPosition();
					if(delta.sqrMagnitude < mTouchRadiusSqr)
					{
						// The timer restarts only on a hit, so the distance check runs every frame
						// until the player comes in range.
						mTouchTimer.Do();
						
				        DamageProperty dp = new DamageProperty(mBoss, mTouchDamage, mPlayerDamageType);
						mLocalPlayer.OnHit(dp);
						
						mBoss.CheckKnocked(mTouchKnockSpeed);
					}
				}
				
			}
		}
	}
	
	
	/// <summary>
	/// Maps three boss types to 0, 1 and 2; any other type logs an error and returns -1.
	/// </summary>
	public int Index
	{
		get
		{
			switch(mEnemyType)
			{
                case EnemyType.SLASHER:
                    return 0;
                case EnemyType.DEAD_EYE:
                    return 1;
                case EnemyType.FROST_STONE:
                    return 2;
				default:
                    Debug.LogError("no index.");
                    return -1;
			}
		}
	}
	
	
	protected UnityEngine.Collider mBodyCollider;
	protected UnityEngine.Collider mFlyBodyCollider;
	
    protected GameObject[] mTrails;
	
	protected GameObject mBipObject = null;
	
	// Mind state.
	protected MindState mMindState;
	// Boss logic time
	protected float[]		mMaxCatchingTimeArray = new float[2];
	// the percentage of the life which boss will yell.
	protected float			mHpPercetageToRage = 0.4f;
	/// <summary>
	/// Fraction of max HP each stagger step covers; OnHit and OnHitResponse stagger each time total
	/// damage passes another multiple of it.
	/// </summary>
	protected float			mHpPercentagePerHit = 0.15f;
	protected string		mWalkAudioName = string.Empty;

	// Boss Touch to player
	protected BossTouch		mBossTouch = new BossTouch();

	// Boss defend
	public BossDefend		mBossDefend = new BossDefend();

	// computed value
	protected int			mCurrentHitTime;

	// in group attack.
	protected float			mGroupAttackDistance;
	
	protected int			mAttackCount;
	
	protected bool			mIsDead;

	public int		MeleeAttackHasUsedNum;
	protected int			mMeleeAttackHasHitPlayer;
	
	public sStepBack		StepBack;
	public sDashAttack		DashAttackParameter;
	
	protected ENextAction	mNextAction = ENextAction.None;
	
	protected bool			mIsInDefent;
	
	/// <summary>
	/// Read by the mind state's numeric value, so NORMAL reads entry 0 and RAGE1 entry 1.
	/// </summary>
	public float MaxCatchingTime
	{
		get{ return mMaxCatchingTimeArray[(int)mMindState]; }
	}
	public float GroupAttackDistance
	{
		get{ return mGroupAttackDistance; }
	}
	
	public override bool IsDead
	{
		get { return mIsDead; }
	}
	
	public void IncreaseAttackCount()
	{
		mAttackCount++;
	}
	public int GetAttackCount()
	{
		return mAttackCount;
	}
	public void ResetAttackCount()
	{
		mAttackCount = 0;
	}
	
	public override bool IsBoss()
	{
		return true;
	}
	
	public override void Init(GameObject gObject)
	{
		base.Init(gObject);
		
		// base.Init has to come first, since it sets the entityObject used here and below.
		entityObject.layer = PhysicsLayer.BOSS;
		
		// Subclasses set their parameters here before the mind state and timers are reset.
		loadParameters();
		
		mMindState = MindState.NORMAL;
		
		InitBossLevelTime();
		
		mDeltaPosition = Vector3.zero;
		mCurrentHitTime = 0;
		
		// DoDead waits on this three-second timer before it sets mIsDead.
		mDeadTimer.SetTimer(3.0f, false);
		mIsDead = false;

        if (IsNewState == false)
        {
            this.SetState(IDLE_STATE, true);
        }

        if (entityObject.transform.Find("SecondAnimation") != null)
        {
            mSecondAnim = new GameUnit.SecondAnimation();
            GameObject cloneObj = entityObject.transform.Find("SecondAnimation").gameObject;
            mSecondAnim.Init(this, cloneObj);
        }

        // In single-player with a partner present, max HP doubles and current HP is set to the new
        // max.
        if (GameApp.GetInstance().GetGameMode().IsSingle() && GlobalData.GetInstance().Partner != null)
        {
            hp = maxHp = maxHp*2;
        }
	}
	
	/// <summary>
	/// Handles four boss types, CERBERLISK among them, and relies on each type's enum value being 9
	/// above the index it returns; other types give -1.
	/// </summary>
	public static int GetBossIndex(EnemyType type)
	{
		switch(type)
		{
		case EnemyType.SLASHER:
		case EnemyType.DEAD_EYE:		
		case EnemyType.FROST_STONE:		
		case EnemyType.CERBERLISK:	
			return (int)type - 9;
		default:
				return -1;;
		}
	}
	
	public virtual void InitBossLevelTime()
	{
		mLastCatchingTime = Time.time;
	}
	
	/// <summary>
	/// Only drops the boss material at the current position and does not call the base StartDead.
	/// </summary>
	public override void StartDead()
	{
		SwVoidDataManager.GetInstance().DropBossMaterial(GetPosition());
	}
	
	/// <summary>
	/// Only RAGE1 blocks a switch; from NORMAL or RAGE2, HP below 40% of max (the default) sets
	/// RAGE1 and returns true once. E.g. with max 1000, HP 399 returns true and later calls return
	/// false.
	/// </summary>
	public bool NeedRage()
	{
		if (mMindState == MindState.RAGE1)
		{
			return false;
		}
		
		if (this.Hp < this.MaxHp * mHpPercetageToRage)
		{
			mMindState = MindState.RAGE1;
			return true;
		}
		
		return false;
	}
	
	public MindState GetMindState()
	{
		return mMindState;
	}
	
	public int GetMindStateInt()
	{
		return (int)mMindState;
	}
	
	public void SetMindState(MindState state)
	{
		mMindState = state;
	}
	
	
	protected virtual void loadParameters()
	{}

	
	/// <summary>
	/// The force flag is ignored. In coop mode the new target is sent to the server as a Player
	/// channel ID together with the boss's position.
	/// </summary>
	protected override void ChooseTargetPlayer(bool force)
	{		
		GameUnit target = GetRandomTarget();
		if(target != null)
		{
			ChangeTarget(target);
	        if (GameApp.GetInstance().GetGameMode().IsCoopMode())
	        {
	            EnemyChangeTargetRequest req = new EnemyChangeTargetRequest(
	                        this.EnemyID, 
	                        (target as Player).GetChannelID(),
	                        entityTransform.position);
	            GameApp.GetInstance().GetNetworkManager().SendRequest(req);
	        }
		}
	}
	
	public override void PlaySound(string name)
	{
		// Positional sound with linear falloff out to 200 units, so the boss can be heard from far
		// away.
		AudioManager.GetInstance().PlaySoundAt(name, entityObject,
		                                       entityTransform.position,
		                                       AudioRolloffMode.Linear, 200f);
	}
    public override void PlaySoundSingle(string name)
    {
        AudioManager.GetInstance().PlaySoundSingleAt(name, entityObject,
                                               entityTransform.position,
                                               AudioRolloffMode.Linear, 200f);
    }
    public override void DoShoutAudio()
    {
    }
	
	
	
	/// <summary>
	/// Sets emit on the ParticleEmitter of the first child of every trail; subclasses must fill
	/// mTrails before this is called.
	/// </summary>
	public virtual void EnableTrailEffect(bool bEnable)
	{
		if (bEnable)
		{
			foreach(GameObject each in mTrails)
			{
				each.transform.GetChild(0).GetComponent<ParticleEmitter>().emit = true;
			}
		}
		else
		{
			foreach(GameObject each in mTrails)
			{
				each.transform.GetChild(0).GetComponent<ParticleEmitter>().emit = false;
			}
		}
	}

	protected virtual void StopSoundOnHit()
	{

	}

	/// <summary>
	/// Local damage path. It is ignored outside the playing state, and when the defend flag is set
	/// it shows the shield and clears the flag once the defend has lasted longer than
	/// MAX_DEFEND_TIME.
	/// </summary>
	public override void OnHit(DamageProperty dp)
	{
		if(InPlayingState() == false)
		{
			return;
		}
		
		if (NeedShowDefent())
		{
			mBossDefend.ShowDefend();
			if(mBossDefend.GetDefendDuration() > EnemyBossParameter.MAX_DEFEND_TIME)
			{
				mIsInDefent = false;
			}
		}

		// Only local, non-grenade hits are reported to the local player.
		if ((dp.wType != WeaponType.GRENADE) && dp.isLocal)
		{
			mLocalPlayer.HitEnemy();
		}
		
		mLastDamageProperty = dp;

        hp -= dp.damage;

        Vector3 hitpoint;
        if( GetHitPoint( out hitpoint )) {
            GameObject DragonBlood = Resources.Load("SW2_Effect/dragon_blood") as GameObject;
            Object.Instantiate(DragonBlood, hitpoint, Quaternion.identity);
        }

        // Stagger threshold: with maxHp 1000 and 0.15, the first stagger comes once damage taken
        // passes 150 (HP below 850) and the next past 300. A single big hit still moves only one
        // step.
        if (maxHp - hp > (mCurrentHitTime+1) * maxHp * mHpPercentagePerHit && hp > 0)
        {
            mCurrentHitTime++;
        	ChangeToHitState();
			GameObject HitPrefab = Resources.Load("_Old/_Effect/Dragon/dragon_dead_blood") as GameObject;
			Object.Instantiate(HitPrefab, bipObject.transform.position, Quaternion.identity);
        }

        if (hp <= 0)
        {
            // On death the local channel ID is passed as the killer and the new HP is 0, which
            // takes the reward branch of OnHitResponse.
            OnHitResponse(0, Lobby.GetInstance().GetChannelID(), dp.criticalAttack, dp.wType);
        }
	}
	
	/// <summary>
	/// Authoritative HP update, reached from OnHit or from the network. It is ignored outside the
	/// playing state.
	/// </summary>
	public override void OnHitResponse(int newHp, int killerID, bool criticalAttack, WeaponType weaponType)
	{
		if(InPlayingState() == false)
		{
			return;
		}
		
        this.Hp = newHp;		
		if (NeedShowDefent())
		{
			mBossDefend.ShowDefend();
			if(mBossDefend.GetDefendDuration() > EnemyBossParameter.MAX_DEFEND_TIME)
			{
				mIsInDefent = false;
			}
		}
		
		if (Hp > 0)
        {
            Vector3 hitpoint;
            // Blood appears at the precise hit point only for the local player's hits; for other
            // killers it appears at the bip object.
            if (killerID == Lobby.GetInstance().GetChannelID())
            {
                if (GetHitPoint(out hitpoint))
                {
                    GameObject DragonBlood = Resources.Load("SW2_Effect/dragon_blood") as GameObject;
                    Object.Instantiate(DragonBlood, hitpoint, Quaternion.identity);
                }
            }
            else
            {
                GameObject DragonBlood = Resources.Load("SW2_Effect/dragon_blood") as GameObject;
                Object.Instantiate(DragonBlood, bipObject.transform.position, Quaternion.identity);
            }

            if (maxHp - hp > (mCurrentHitTime + 1) * maxHp * mHpPercentagePerHit)
        	{
				mCurrentHitTime++;
				ChangeToHitState();
				GameObject HitPrefab = Resources.Load("_Old/_Effect/Dragon/dragon_dead_blood") as GameObject;
				Object.Instantiate(HitPrefab, bipObject.transform.position, Quaternion.identity);
			}
        }
        else if (Hp == 0)
        {
            if (killerID == Lobby.GetInstance().GetChannelID())
            {
                // The kill recovery goes to the local player only when that player is the killer.
                Player localPlayer = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();
                localPlayer.RecoveryWhenMakeKills();
            }

			this.AddCashAndExpToPlayer();

            GameApp.GetInstance().GetGameWorld().TotalEnemyKilled++;

			this.ChangeToDeadState();
        }
	}

	/// <summary>
	/// The second animation updates before the base logic, and the contact check runs last, after
	/// movement for the frame.
	/// </summary>
	public override void DoLogic(float deltaTime)
	{
		if (mSecondAnim != null)
		{
			mSecondAnim.Update();
		}
		
		base.DoLogic(deltaTime);
		
		mBossTouch.Update();
	}
	
	public override bool CheckTargetInCatching()
	{
		// Losing the target forces the boss back to idle, and callers skip their decision step.
		if (mTarget == null)
		{
			this.SetState(IDLE_STATE, true);
			return false;
		}
		return true;
	}
	
	public override void DoCatching()
	{
		this.PlayAnimation(this.RunAnimationName,WrapMode.Loop);;
		
		UpdateNavMeshInCatching(false);
		
		// In multiplayer coop, the master sends its catching position at most once per
		// mUpdatePosInterval and makes decisions only on frames when nothing is sent. Non-master
		// clients only check for the target.
		if(IsMasterPlayer)
		{
            if (GameApp.GetInstance().GetGameMode().IsMultiPlayer() && GameApp.GetInstance().GetGameMode().IsCoopMode())
            {
                if (GetUpdatePosTimeDuration() > this.mUpdatePosInterval)
                {
                    SetUpdatePosTimeNow();
                    EnemyStateRequest req = new EnemyStateRequest(EnemyID, GetID(EEnemyStateID.CATCHING), GetTransform().position,
                        mTargetUserId);
                    GameApp.GetInstance().GetNetworkManager().SendRequest(req);
                }
                else if (this.CheckTargetInCatching())
                {
                    MakeDecisionInCatching();
                }
            }
			else if (this.CheckTargetInCatching())
			{	
				this.MakeDecisionInCatching();
			}
		}
		else
		{
			this.CheckTargetInCatching();
		}
	}

	public override void DoDead()
	{
		// The dead flag waits three seconds after death (the dead timer restarts then), so the death
		// animation can play before IsDead reports true.
		if(!mIsDead && mDeadTimer.Ready())
		{
			mIsDead = true;
		}
	}
	public override void StartEnemyIdle()
	{
		this.SetIdleTimeNow();		
	}

	public override void DoEnemyIdle()
	{
		// Play enemy idle animation.
		this.PlayAnimation(AnimationString.ENEMY_IDLE, WrapMode.Loop);
		
		// Only the master player decides, and not on the frame a state has just been entered.
		if (IsMasterPlayer && IsNewState == false)
		{
			this.MakeDecisionInEnemyIdle();
		}
	}

	public override void DoGotHit()
	{
		PlayAnimation(AnimationString.ENEMY_GOTHIT, WrapMode.ClampForever);
		// Once the hit animation has played, the boss goes to rage if NeedRage (which also
		// switches the mind state) and otherwise to idle.
		if (AnimationPlayed(AnimationString.ENEMY_GOTHIT, 1.0f))
		{
			if (NeedRage())
			{
				SetState(BOSS_RAGE_STATE, true);	
			}
			else
			{
				SetState(IDLE_STATE, true);	
			}
		}
			
	}
	
	
	public virtual void StartBossInit()
	{
	}
	
	public virtual void DoBossInit()
	{
	}
	
	public virtual void EndBossInit()
	{
	}
	
	public virtual void StartBossRage()
	{
	}
	
	public virtual void EndBossRage()
	{}
	

	/// <summary>
	/// The base class gets the message first. Only EMakeDecisionInIdle and the CoopDead case return
	/// true; the other handled messages act but still return false.
	/// </summary>
	override public bool HandleMessage(EConditionMessage message)
	{
		if (base.HandleMessage(message))
		{
			return true;
		}
		
		if (message == EConditionMessage.EMakeDecisionInIdle)
		{
			MakeDecisionInEnemyIdle();
			return true;
		}
		else if (message == (EConditionMessage.EChangeTargetPositionInCoop))
		{
			mTargetPosition = mGameWorld.GetBossCoop().GetAttackPosition(this);
		}
		else if (message == EConditionMessage.ELookAtTargetPostion)
		{
			LookAtTargetHorizontal();
		}
		else if (message == EConditionMessage.ENeedUpdateTargetPosition)
		{
			NeedUpdateTargetPosition = true;
		}
		else if(message == EConditionMessage.EMakeDecisionInSkillIdle)
		{
			if( mNextAction == ENextAction.CoopDead){
				// For CoopDead the boss enters defend in the rage state, broadcasts its state and,
				// in multiplayer, sends a boss coop request carrying its enemy ID.
				SetInDefend();
				SendStateChangeRequest(mConditionState);

				if((GameApp.GetInstance().GetGameMode().IsMultiPlayer() == true))
				{
					BossCoopRequest request = new BossCoopRequest(6, 4);
					request.Data.AddInt(EnemyID);
					GameApp.GetInstance().GetNetworkManager().SendRequest(request);	
				}
				return true;
			}
		}
		return false;
	}
	
	public override void ChangeToHitState ()
	{
		// A hit during the coop dash or skill idle states is reported to the boss coop logic
		// before the normal hit state starts.
		if(IsStateMatch("CoopDash") == true
		|| IsStateMatch("CoopDash2") == true
		|| IsStateMatch("CoopSkillIdle") == true)
		{
			mGameWorld.GetBossCoop().OnGotHitInDash(this);
		}
		base.ChangeToHitState ();
	}
	
	public string	RageSoundName;
	
	public override bool NeedShowDefent()
	{
		return this.mIsInDefent;
	}
	
	/// <summary>
	/// Clears any pending action, enters the rage state and starts timing the defend;
	/// SetInDefendRepetition does the same without changing state.
	/// </summary>
	public void SetInDefend()
	{
		mNextAction = ENextAction.None;
		
		SetState(BOSS_RAGE_STATE, true);
		mIsInDefent = true;
		mBossDefend.SetDefendTimeNow();
	}
	
	public void SetInDefendRepetition()
	{
		mNextAction = ENextAction.None;

		mIsInDefent = true;
		mBossDefend.SetDefendTimeNow();
	}
	
	
	public void SetNextAction(ENextAction action)
	{
		mNextAction = action;
	}
	
	
	public override float GetHitColliderRadius()
	{
		return cc.radius;
	}
	
	public bool IsInBossCoop = false;
    /// <summary>
    /// These state objects are static, so every boss shares the same instances.
    /// </summary>
    public static EnemyState BOSS_INIT_STATE = new BossInitState();
    public static EnemyState BOSS_RAGE_STATE = new BossRageState();
    public static EnemyState BOSS_STEP_BACK_STATE = new BossStepBackState();
	
	public enum ECoopBossMode
	{
		None = 0,
		LongIdle,
		RangeIdle,
		Normal,
	}
	private ECoopBossMode mCoopBossMode = ECoopBossMode.None;
	
	/// <summary>
	/// Born state: the boss becomes invincible and the born shield is shown.
	/// </summary>
	public virtual void CoopBorn()
	{
		// Change boss state.
		SetState("CoopBorn");
		mCoopBossMode = ECoopBossMode.LongIdle;
		SetInvincible(true);
		mBossDefend.bornDefentObj.SetActive(true);
	}
	public virtual void StartCoopRange()
	{
		SetState("CoopRangeIdle");
	}
	public virtual void StartCoopRage()
	{
		SetState(BOSS_RAGE_STATE, true);
	}
	
	public virtual void JoinBattle()
	{
		
	}
	
	public virtual void CoopMoveToPosition(Vector3 position)
	{
		mTargetPosition = position; 
		// With the flag off, the dash keeps this position until an ENeedUpdateTargetPosition
		// message turns updating back on.
		NeedUpdateTargetPosition = false;
		SetState("CoopDash");
	}
	
	public virtual void CoopCastSkill()
	{
		
	}

	protected override void CreateShadow(float size)
	{
        base.CreateShadow(size);

        // Outside low quality the shadow is hidden; SetShadow only takes effect in low quality.
        if (!GameApp.GetInstance().GetUserState().IsLowQuality())
        {
            Shadow.SetActive(false);
        }
	}
	
	public void SetShadow(bool enable)
    {
        if (GameApp.GetInstance().GetUserState().IsLowQuality())
        {

            Shadow.SetActive(enable);
        }
	}

	public override DamageProperty CreateDamageProperty(int damage)
	{

		// The argument is used as an index into the boss parameters, which supply both the damage
		// amount and its type.
		DamageProperty dp = new DamageProperty(this, mBossParameter.GetDamage(damage),
		                                           mBossParameter.GetDamageType(damage));
		return dp;
	}

	public override Vector3 GetColliderCenterPosition()
	{
		return GetPosition() + GetTransform().up * 2.0f;
	}

	public override bool UnitCanBeHitByRay(Vector3 position, float distance)
	{
		Vector3 targetPosition = GetPosition() + GetTransform().up * 1.8f;
		Ray ray = new Ray(position, targetPosition - position);

		// The ray stops at bullet-blocking walls, floor or boss colliders; it counts as a hit when
		// the first one struck is on the boss layer, which can be any boss, not just this one.
		int layerMask = (1<<PhysicsLayer.WALL_AGAINST_BULLET) | (1<<PhysicsLayer.FLOOR) | (1<<PhysicsLayer.BOSS);

		RaycastHit hitInfo;
		if(Physics.Raycast(ray, out hitInfo, distance, layerMask))
		{
			if(hitInfo.collider.gameObject.layer == PhysicsLayer.BOSS)
			{
				return true;
			}
		}
		
		return false;
	}

}
