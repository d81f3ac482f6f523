/*
 * Enemy runs a state machine built from five shared state objects. GameWorld calls DoLogic each
 * frame, which hands the enemy to the current state's DoStateLogic, and that calls back into the
 * matching Do* method here. Switching states goes through SetState, which runs the new state's
 * Enter. Stats come from the enemies sheet, so mEnemyType must be set before Init. OnHit lowers hp
 * and, at zero, pays the reward, counts the kill and switches to dead; IsDead then turns true once
 * the dead timer is ready, and GameWorld destroys the object.
 */
using System.Collections.Generic;
using UnityEngine;

// A plain enemy, and the base of the bosses: idles until a player is in sight, chases, attacks in reach, and dies at 0 HP.
public class Enemy : GameUnit
{
	/// <summary>
	/// Column indexes into the enemies sheet, read by LoadConfig.
	/// </summary>
	public enum EEnemyColumn
	{
		TYPE = 0,
		HP = 1,
		DAMAGE = 2,
		SPEED = 3,
		ATTACK_RANGE = 4,
		ATTACK_INTERVAL = 5,
		DETECT_RANGE = 6,
		CASH = 7,
		EXP = 8,
	}

	/// <summary>
	/// One instance of each state serves every enemy, so the states hold no per-enemy data; what
	/// varies is kept on the Enemy.
	/// </summary>
	public static EnemyState IDLE_STATE = new EnemyIdleState();
	public static EnemyState CATCHING_STATE = new EnemyCatchingState();
	public static EnemyState ATTACK_STATE = new EnemyAttackState();
	public static EnemyState GOT_HIT_STATE = new EnemyGotHitState();
	public static EnemyState DEAD_STATE = new EnemyDeadState();

	/// <summary>
	/// Seconds from death until IsDead reports true and GameWorld removes the enemy.
	/// </summary>
	protected const float DEAD_TIME = 3f;

	public EnemyType mEnemyType;
	public int EnemyID;
	public GameObject bipObject;
	public bool IsNewState;
	/// <summary>
	/// The clip DoCatching loops while chasing.
	/// </summary>
	public string RunAnimationName = AnimationString.ENEMY_RUN;
	protected EnemyState mState;
	protected GameWorld mGameWorld;
	protected Player mLocalPlayer;
	protected GameUnit mTarget;
	protected DamageProperty mLastDamageProperty;
	protected Timer mDeadTimer = new Timer();
	protected Timer mAttackTimer = new Timer();
	protected Vector3 mDeltaPosition;
	protected float mLastCatchingTime;
	protected float mIdleStartTime;
	protected int hp;
	protected int maxHp;
	protected int mDamage;
	protected float mAttackRange;
	protected float mDetectRange;
	protected int mCash;
	protected int mExp;
	public bool NeedUpdateTargetPosition = true;
	protected GameUnit.SecondAnimation mSecondAnim;
	protected BossParameter mBossParameter;
	protected GameObject Shadow;
	protected Vector3 mTargetPosition;
	protected int mTargetUserId;
	// The name of the state the enemy is in: an EnemyState's class name, or a named state set by SetState(string).
	protected string mConditionState;
	protected float mUpdatePosInterval = 0.5f;
	private float mUpdatePosTime;
	private bool mInvincible;

	public int Hp
	{
		get { return hp; }
		set { hp = value; }
	}

	public int MaxHp
	{
		get { return maxHp; }
	}

	public virtual bool IsDead
	{
		// True once the enemy is in DEAD_STATE and the dead timer, set to DEAD_TIME in StartDead,
		// reports ready, so the death clip has time to play.
		get { return mState == DEAD_STATE && mDeadTimer.Ready(); }
	}

	public bool IsMasterPlayer
	{
		// Single player counts as master; online, only the master's copy decides, for example,
		// when to leave idle.
		get { return !GameApp.GetInstance().GetGameMode().IsMultiPlayer() || Lobby.GetInstance().IsMasterPlayer; }
	}

	public virtual bool IsBoss()
	{
		return false;
	}

	public virtual void Init(GameObject gObject)
	{
		// GameWorld.SpawnEnemy sets mEnemyType before calling this, because LoadConfig picks its
		// sheet row by that name.
		SetObject(gObject);
		Name = gObject.name;
		mGameUnitType = EGameUnitType.ENEMY;
		cc = gObject.GetComponent<CharacterController>();
		animation = gObject.GetComponentInChildren<Animation>();
		bipObject = gObject;
		mGameWorld = GameApp.GetInstance().GetGameWorld();
		mLocalPlayer = mGameWorld.GetLocalPlayer();
		LoadConfig();
		SetState(IDLE_STATE, true);
	}

	protected void LoadConfig()
	{
		// Every row is scanned. Each row whose TYPE cell equals the enum name overwrites the
		// stats, so the last duplicate wins, and with no match the fields keep their defaults,
		// such as hp 0. For example, FROST_STONE matches the cell "FROST_STONE".
		GameDataTable config = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.ENEMIES);
		for (int row = 0; row < config.Count; row++)
		{
			if (config.GetString(row, (int)EEnemyColumn.TYPE) == mEnemyType.ToString())
			{
				hp = maxHp = config.GetInt(row, (int)EEnemyColumn.HP);
				mDamage = config.GetInt(row, (int)EEnemyColumn.DAMAGE);
				Speed = config.GetFloat(row, (int)EEnemyColumn.SPEED);
				mAttackRange = config.GetFloat(row, (int)EEnemyColumn.ATTACK_RANGE);
				mAttackTimer.SetTimer(config.GetFloat(row, (int)EEnemyColumn.ATTACK_INTERVAL));
				mDetectRange = config.GetFloat(row, (int)EEnemyColumn.DETECT_RANGE);
				mCash = config.GetInt(row, (int)EEnemyColumn.CASH);
				mExp = config.GetInt(row, (int)EEnemyColumn.EXP);
			}
		}
	}

	/// <summary>
	/// Walks up from the collider until it reaches a transform tagged as the enemy root, or a
	/// transform with no parent, and returns that object. A collider on the root itself returns at
	/// once.
	/// </summary>
	public static GameObject GetRootObjectByCollider(Collider collider)
	{
		Transform t = collider.transform;
		while (t.parent != null && t.tag != TagName.ENEMY_ROOT)
		{
			t = t.parent;
		}
		return t.gameObject;
	}

	public override bool InPlayingState()
	{
		return mState != DEAD_STATE;
	}

	public void SetState(EnemyState state, bool force)
	{
		// A non-forced switch to the current state does nothing, so Enter does not run again;
		// force runs Enter even when the state is unchanged.
		if (mState == state && !force)
		{
			return;
		}
		mState = state;
		// Records the class name, for example "EnemyIdleState", so IsStateMatch can compare it
		// with names given to SetState(string).
		mConditionState = state.GetType().Name;
		state.Enter(this);
	}

	public void SetState(string name)
	{
		// Only the name changes; mState and its per-frame logic stay as they were.
		mConditionState = name;
	}

	public bool IsStateMatch(string name)
	{
		return mConditionState == name;
	}

	public string GetID(EEnemyStateID id)
	{
		return id.ToString();
	}

	// In multiplayer, tells the others the state this enemy is in.
	public void SendStateChangeRequest(string state)
	{
		if (GameApp.GetInstance().GetGameMode().IsMultiPlayer())
		{
			GameApp.GetInstance().GetNetworkManager().SendRequest(new EnemyStateRequest(EnemyID, state, GetPosition(), mTargetUserId));
		}
	}

	public virtual bool HandleMessage(EConditionMessage message)
	{
		return false;
	}

	public float GetUpdatePosTimeDuration()
	{
		// Seconds since the last SetUpdatePosTimeNow; before any call this is the time since the
		// game started.
		return Time.time - mUpdatePosTime;
	}

	public void SetUpdatePosTimeNow()
	{
		mUpdatePosTime = Time.time;
	}

	// The chase destination follows the target while it needs updating; a co-op move holds its own position.
	public void UpdateNavMeshInCatching(bool force)
	{
		// Force refreshes the position even when NeedUpdateTargetPosition is false; with no
		// target, the last position is kept.
		if ((force || NeedUpdateTargetPosition) && mTarget != null)
		{
			mTargetPosition = mTarget.GetPosition();
		}
	}

	public virtual void DoLogic(float deltaTime)
	{
		// The state object calls back into this enemy's matching Do* method.
		mState.DoStateLogic(this, deltaTime);
	}

	public void PlayAnimation(string name, WrapMode mode)
	{
		// The wrap mode is set on every call, but the crossfade starts only when the clip is not
		// already playing, so calling this every frame does not restart the clip.
		animation[name].wrapMode = mode;
		if (!animation.IsPlaying(name))
		{
			animation.CrossFade(name);
		}
	}

	public bool AnimationPlayed(string name, float percent)
	{
		// True once the clip's time reaches that fraction of its length; for example, a 2 s clip
		// with percent 0.5 passes at 1 s.
		return animation[name].time >= animation[name].length * percent;
	}

	public void SetIdleTimeNow()
	{
		mIdleStartTime = Time.time;
	}

	public virtual void StartEnemyIdle()
	{
		SetIdleTimeNow();
	}

	public virtual void DoEnemyIdle()
	{
		PlayAnimation(AnimationString.ENEMY_IDLE, WrapMode.Loop);
		// On a non-master client the idle enemy only plays its clip and never decides here.
		if (IsMasterPlayer)
		{
			MakeDecisionInEnemyIdle();
		}
	}

	public void MakeDecisionInEnemyIdle()
	{
		// A new random target is chosen on every idle frame, so with several players the one
		// checked can change from frame to frame.
		ChooseTargetPlayer(false);
		// Squared distances avoid a square root: with mDetectRange 10, a target 8 away gives 64 <
		// 100 and starts the chase.
		if (mTarget != null && (mTarget.GetPosition() - GetPosition()).sqrMagnitude < mDetectRange * mDetectRange)
		{
			mLastCatchingTime = Time.time;
			SetState(CATCHING_STATE, false);
		}
	}

	protected virtual void ChooseTargetPlayer(bool force)
	{
		GameUnit target = GetRandomTarget();
		if (target != null)
		{
			ChangeTarget(target);
		}
	}

	// A random player still in play, or null.
	public GameUnit GetRandomTarget()
	{
		// The local player comes first, then each remote player still in play. The integer
		// Random.Range excludes its upper bound, so any index from 0 to Count-1 can be picked.
		List<Player> players = new List<Player>();
		if (mLocalPlayer.InPlayingState())
		{
			players.Add(mLocalPlayer);
		}
		foreach (RemotePlayer player in mGameWorld.GetRemotePlayers())
		{
			if (player.InPlayingState())
			{
				players.Add(player);
			}
		}
		return players.Count == 0 ? null : players[Random.Range(0, players.Count)];
	}

	public void ChangeTarget(GameUnit target)
	{
		mTarget = target;
		// The target must be a Player; the cast throws InvalidCastException for any other
		// GameUnit.
		mTargetUserId = ((Player)target).GetChannelID();
	}

	public virtual void DoCatching()
	{
		PlayAnimation(RunAnimationName, WrapMode.Loop);
		// When the target is gone or out of play, CheckTargetInCatching forces idle, and the chase
		// step is skipped this frame.
		if (CheckTargetInCatching())
		{
			MakeDecisionInCatching();
		}
	}

	public virtual bool CheckTargetInCatching()
	{
		if (mTarget == null || !mTarget.InPlayingState())
		{
			SetState(IDLE_STATE, true);
			return false;
		}
		return true;
	}

	public void MakeDecisionInCatching()
	{
		Vector3 toTarget = mTarget.GetPosition() - GetPosition();
		// Height is dropped, so both the range check and the move are horizontal; for example, a
		// target 3 above and 1 ahead counts as 1 away.
		toTarget.y = 0f;
		if (toTarget.sqrMagnitude < mAttackRange * mAttackRange)
		{
			SetState(ATTACK_STATE, false);
			return;
		}
		LookAtTargetHorizontal();
		// Moves Speed units a second toward the target; CharacterController.Move applies no
		// gravity.
		cc.Move(toTarget.normalized * Speed * Time.deltaTime);
	}

	public void LookAtTargetHorizontal()
	{
		Vector3 target = mTarget.GetPosition();
		target.y = GetPosition().y;
		entityTransform.LookAt(target);
	}

	public void DoAttack()
	{
		PlayAnimation(AnimationString.ENEMY_ATTACK, WrapMode.Loop);
		if (!CheckTargetInCatching())
		{
			return;
		}
		// Unlike MakeDecisionInCatching, this distance keeps the height difference.
		if ((mTarget.GetPosition() - GetPosition()).sqrMagnitude >= mAttackRange * mAttackRange)
		{
			SetState(CATCHING_STATE, false);
		}
		else if (mAttackTimer.Ready())
		{
			// Each attack waits until the attack timer, set from the sheet's ATTACK_INTERVAL,
			// reports ready, and calls Do on it before striking.
			mAttackTimer.Do();
			Attack();
		}
	}

	protected virtual void Attack()
	{
		// Melee: the damage goes straight to the target. FrostStone overrides this to throw a
		// snowball.
		mTarget.OnHit(CreateDamageProperty(mDamage));
	}

	public virtual DamageProperty CreateDamageProperty(int damage)
	{
		return new DamageProperty(this, damage, PlayerDamageType.NORMAL);
	}

	public void HitEnemy(Player attacker, DamageProperty dp)
	{
		// Invincible enemies ignore these hits; FrostStone sets this while its born shield is up.
		if (!mInvincible)
		{
			OnHit(dp);
		}
	}

	public void SetInvincible(bool invincible)
	{
		mInvincible = invincible;
	}

	public virtual bool NeedShowDefent()
	{
		return false;
	}

	// The point the last shot aimed at, when it had one.
	public bool GetHitPoint(out Vector3 hitPoint)
	{
		// Vector3.zero stands for no point, so a hit exactly at the world origin reads as none.
		hitPoint = mLastDamageProperty == null ? Vector3.zero : mLastDamageProperty.hitpoint;
		return hitPoint != Vector3.zero;
	}

	public virtual void OnHitResponse(int newHp, int killerID, bool criticalAttack, WeaponType weaponType)
	{
		// Only stores the HP the caller passes in.
		hp = newHp;
	}

	public void CheckKnocked(float knockSpeed)
	{
		// Pushes the enemy backward along its facing, knockSpeed units a second for this frame.
		cc.Move(-entityTransform.forward * knockSpeed * Time.deltaTime);
	}

	public virtual float GetHitColliderRadius()
	{
		return cc.radius;
	}

	public virtual Vector3 GetColliderCenterPosition()
	{
		return entityTransform.TransformPoint(cc.center);
	}

	public virtual bool UnitCanBeHitByRay(Vector3 position, float distance)
	{
		// A sphere test: the unit counts as hit when the collider centre lies within distance of
		// the position.
		return Vector3.Distance(position, GetColliderCenterPosition()) <= distance;
	}

	// A blob shadow of that size under the enemy.
	protected virtual void CreateShadow(float size)
	{
		// Parented at the enemy's origin so it follows the enemy, and scaled uniformly by size.
		Shadow = new GameObject("Shadow");
		Shadow.transform.parent = entityTransform;
		Shadow.transform.localPosition = Vector3.zero;
		Shadow.transform.localScale = Vector3.one * size;
	}

	public virtual void PlaySound(string name)
	{
		AudioManager.GetInstance().PlaySoundAt(name, entityObject, GetPosition());
	}

	public virtual void PlaySoundSingle(string name)
	{
		AudioManager.GetInstance().PlaySoundSingleAt(name, GetPosition());
	}

	public virtual void DoShoutAudio()
	{
	}

	public override void OnHit(DamageProperty dp)
	{
		// Hits on a dead enemy are dropped, so the reward and the kill count happen only once.
		if (!InPlayingState())
		{
			return;
		}
		// Grenade hits and hits from other machines don't count toward the local player's hits.
		if (dp.wType != WeaponType.GRENADE && dp.isLocal)
		{
			mLocalPlayer.HitEnemy();
		}
		mLastDamageProperty = dp;
		hp -= dp.damage;
		// HP is clamped at 0; for example, 30 HP taking 50 damage ends at 0, pays cash and exp,
		// counts the kill, then switches to dead.
		if (hp <= 0)
		{
			hp = 0;
			AddCashAndExpToPlayer();
			mGameWorld.TotalEnemyKilled++;
			if (dp.vehicleWeapon != null)
			{
				dp.vehicleWeapon.OnKillEnemy();
			}
			ChangeToDeadState();
		}
	}

	public void AddCashAndExpToPlayer()
	{
		UserState user = GameApp.GetInstance().GetUserState();
		// The reward goes to the local user's state, whichever player landed the last hit.
		user.AddCash(mCash);
		user.AddExp(mExp);
	}

	public virtual void ChangeToHitState()
	{
		SetState(GOT_HIT_STATE, true);
	}

	public virtual void DoGotHit()
	{
		PlayAnimation(AnimationString.ENEMY_GOTHIT, WrapMode.ClampForever);
		// Returns to idle once the clip reaches its full length; ClampForever holds its last frame
		// until then.
		if (AnimationPlayed(AnimationString.ENEMY_GOTHIT, 1f))
		{
			SetState(IDLE_STATE, true);
		}
	}

	public void ChangeToDeadState()
	{
		// Do runs before SetState, whose Enter calls StartDead to set the timer to DEAD_TIME.
		mDeadTimer.Do();
		SetState(DEAD_STATE, true);
	}

	public virtual void StartDead()
	{
		mDeadTimer.SetTimer(DEAD_TIME, false);
	}

	public virtual void DoDead()
	{
		// The death clip holds its last frame until GameWorld removes the enemy.
		PlayAnimation(AnimationString.ENEMY_DEAD, WrapMode.ClampForever);
	}
}
