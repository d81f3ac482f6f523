/*
 * FrostStone extends EnemyBoss. Init runs the base setup, then forces the boss init state, whose
 * start places the born shield at the boss and makes it invincible until the init ends.
 * loadParameters builds the damage table, indexed by TOUCH (10 damage) and SNOWBALL_HIT (20
 * damage).
 */
using UnityEngine;

// The Frost Stone boss: born invincible behind its born shield, it chases the player and throws snowballs that arc under gravity; its rage armours it up.
public class FrostStone : EnemyBoss
{
	public const string SNOWBALL = "Enemy/FrostStone_Snowball";
	public const string SNOWBALL_VFX = "Effect/FrostStone_SnowballEnd";
	public const int TOUCH = 0;
	public const int SNOWBALL_HIT = 1;
	private const float SNOWBALL_GRAVITY = -20f;
	private const float SNOWBALL_FLIGHT_TIME = 1f;

	public override void Init(GameObject gObject)
	{
		base.Init(gObject);
		SetState(BOSS_INIT_STATE, true);
	}

	protected override void loadParameters()
	{
		mBossParameter = new BossParameter();
		mBossParameter.DAMAGES = new int[] { 10, 20 };
		mBossParameter.DAMAGE_TYPES = new PlayerDamageType[] { PlayerDamageType.NORMAL, PlayerDamageType.NORMAL };
		mBossTouch.Init(this, mLocalPlayer, mBossParameter, TOUCH, 3f, 0f);
		mBossDefend.Init(this);
		mTrails = new GameObject[] { entityTransform.Find("Trail").gameObject };
		mMaxCatchingTimeArray = new float[] { 8f, 5f };
		mGroupAttackDistance = 8f;
		RageSoundName = AudioName.FROSTSTONE_RAGE;
		CreateShadow(3f);
	}

	public override void StartBossInit()
	{
		mBossDefend.bornDefentObj.transform.position = GetPosition();
		mBossDefend.bornDefentObj.SetActive(true);
		SetInvincible(true);
	}

	public override void EndBossInit()
	{
		mBossDefend.bornDefentObj.SetActive(false);
		SetInvincible(false);
	}

	public override void StartBossRage()
	{
		PlaySound(RageSoundName);
		SetInDefendRepetition();
	}

	// Throws a snowball from above its head that lands on the target after the flight time.
	protected override void Attack()
	{
		PlaySound(AudioName.FROSTSTONE_SNOWBALL);
		Vector3 from = GetPosition() + Vector3.up * 3f;
		GameObject snowball = Object.Instantiate(Resources.Load(SNOWBALL), from, Quaternion.identity) as GameObject;
		ParaHitCheckScript para = snowball.GetComponent<ParaHitCheckScript>();
		para.Attacker = this;
		para.SetDamageInfo(mBossParameter, SNOWBALL_HIT);
		para.Gravity = SNOWBALL_GRAVITY;
		// Solves from + v·t + ½·g·t² = aim for t = 1, giving v = (aim − from)/t − ½·g·t·up; with g
		// = −20 this adds 10 upward. For example, a target level with the boss gives aim − from a
		// height of −2 (1 up minus 3 up), so v.y = 8, and 3 + 8 − 10 lands at 1 above the target's
		// feet.
		para.Speed = (mTarget.GetPosition() + Vector3.up - from) / SNOWBALL_FLIGHT_TIME - Vector3.up * (SNOWBALL_GRAVITY * SNOWBALL_FLIGHT_TIME / 2f);
		para.Vfx = SNOWBALL_VFX;
		para.VfxSound = AudioName.FROSTSTONE_SNOWBALL_END;
		para.VfxDuration = 1f;
		para.Reset();
	}

	public override void DoDead()
	{
		PlayAnimation(AnimationString.ENEMY_DEAD, WrapMode.ClampForever);
		base.DoDead();
	}
}
