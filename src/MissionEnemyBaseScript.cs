/*
 * Handles one enemy base in the bomb mission, in two phases. First it polls every 0.5 until the
 * local player has stayed within Distance for longer than Time, then shows BombFlash and starts a
 * countdown. When ExplodeDelay has passed it explodes: if the mission's bomb counter has reached
 * BombList.Count it makes the final blast and sets Destroyed, otherwise it reveals the next bomb
 * and makes a normal blast. Both blasts damage the player within ExplodeRadiusForPlayer and
 * enemies within ExplodeRadiusForEnemy. Afterwards the base raises the mission's base counter,
 * hides itself and drops its radar point.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MissionEnemyBaseScript : UnityEngine.MonoBehaviour
{
    private bool mStay = false;
    private float mStayTime = 0f;

    public int Distance = 5;
    public float Time = 3;
    /// <summary>
    /// Set only by the final blast, when every bomb in BombList has been planted.
    /// </summary>
    public bool Destroyed { get; set; }

    /// <summary>
    /// Filled by MissionBaseDestruction.LevelStart with every configured bomb, in config order; the
    /// bomb counter indexes it.
    /// </summary>
    public List<GameObject> BombList;

    public Transform NormalExplostion;
    public Transform FinalExplostion;

    public GameObject BombFlash;

    /// <summary>
    /// The final blast clamps this to at most the player's Hp minus 1; normal blasts pass it in
    /// full.
    /// </summary>
    public int ExplodeDamageForPlayer = 200;
    public int ExplodeDamageForEnemy = 10000;
    public float ExplodeRadiusForPlayer = 5.0f;
    public float ExplodeRadiusForEnemy = 20.0f;
    public float ExplodeDelay = 3;

    private Timer mCheckTimer = new Timer();


    private MissionBaseDestruction mMissionBaseDestruction;
    /// <summary>
    /// True during the countdown between the player finishing the stay and the blast; while true,
    /// the proximity checks are skipped.
    /// </summary>
    private bool mReadyToExplode;
    /// <summary>
    /// Time.time when the countdown started, compared against ExplodeDelay.
    /// </summary>
    private float mStartExplodeTime;


    void Start()
    {
        Debug.Log("MissionEnemyBaseScript Start");
        mCheckTimer.SetTimer(0.5f, false);
        mStay = false;
        mStayTime = 0f;
        Destroyed = false;

        mReadyToExplode = false;
    }

    void Update()
    {
        if (this.mReadyToExplode)
        {
            // The sound call repeats on each frame of the countdown.
            AudioManager.GetInstance().PlaySoundSingle ("_Old/_Audio/demo/TMX_grenade03");

            // E.g. a countdown started at 10.0 with ExplodeDelay 3 blasts on the first frame after
            // 13.0.
            if (UnityEngine.Time.time - this.mStartExplodeTime > this.ExplodeDelay)
            {
                // Cleared first so the blast below runs only once.
                this.mReadyToExplode = false;

                if (null != BombFlash)
                {
                    BombFlash.SetActive(false);
                }

                Debug.Log("mCurrentBombId = " + mMissionBaseDestruction.GetBombNumber());
                // Every base holds all bombs, so with 3 bombs the first two bases see counts 1 and
                // 2 and take the normal path, while the third sees 3 and takes the final one.
                if (mMissionBaseDestruction.GetBombNumber() >= BombList.Count)
                {
                    Destroyed = true;

                    var firePrefab = Resources.Load("_Old/_Effect/Demo/Base_Final_Fire") as GameObject;
                    GameObject.Instantiate(firePrefab, FinalExplostion.position, Quaternion.identity);

                    var smokePrefab = Resources.Load("_Old/_Effect/Demo/Base_Final_Smoke") as GameObject;
                    GameObject.Instantiate(smokePrefab, FinalExplostion.position, Quaternion.identity);

                    AudioManager.GetInstance().PlaySound("_Old/_Audio/rpg/rpg-21_boom");

                    GameWorld world = GameApp.GetInstance().GetGameWorld();
                    if (null != world)
                    {
                        LocalPlayer player = world.GetLocalPlayer();
                        if (null != player && player.InPlayingState() && null != player.GetTransform())
                        {
                            var diff = player.GetTransform().position - transform.position;
                            if (diff.sqrMagnitude < ExplodeRadiusForPlayer * ExplodeRadiusForPlayer)
                            {
                                // E.g. Hp 150 gives 149 damage and Hp 1 gives 0, while Hp above
                                // 200 takes the full 200.
                                int explodeDamage = Mathf.Clamp(ExplodeDamageForPlayer, 0, player.Hp - 1);
                                player.OnHit(new DamageProperty( null, explodeDamage));
                            }
                        }
                    }

                    // One DamageProperty is shared by all enemies hit; only its hit point is
                    // rewritten for each.
                    var damageProperty = new DamageProperty(null, ExplodeDamageForEnemy);
                    damageProperty.criticalAttack = true;
                    damageProperty.isLocal = true;
                    damageProperty.wType = WeaponType.NoGun;
                    damageProperty.damageType = PlayerDamageType.EXPLOSION;

                    // One enemy can own several colliders in the sphere, so this set keeps it from
                    // being hit more than once.
                    var hittedSet = new HashSet<Enemy>();

                    // The mask shifts 1 by the layer index, so only the enemy layer is queried.
                    var enemies = Physics.OverlapSphere(transform.position, ExplodeRadiusForEnemy, 1 << PhysicsLayer.ENEMY);
                    foreach (var col in enemies)
                    {
                        if (col.gameObject.layer == PhysicsLayer.ENEMY)
                        {
                            var rootObject = Enemy.GetRootObjectByCollider(col);
                            // Only colliders whose root object has the enemy root tag count; the
                            // root's name is the id used for the lookup.
                            if (rootObject.tag == TagName.ENEMY_ROOT)
                            {
                                var enemy = GameApp.GetInstance().GetGameWorld().GetEnemyByID(rootObject.name) as Enemy;
                                if (enemy != null && !hittedSet.Contains(enemy))
                                {
                                    // The hit point is set 2 units above the enemy's position.
                                    damageProperty.hitpoint = enemy.GetTransform().position + Vector3.up * 2.0f;
                                    enemy.HitEnemy(world.GetLocalPlayer(), damageProperty);
                                    hittedSet.Add (enemy);
                                }
                            }
                        }

                    }
                }
                else
                {
                    // The bomb counter equals the bombs planted so far, so this index is the next
                    // bomb in config order.
                    if (null != BombList[mMissionBaseDestruction.GetBombNumber()])
                    {
                        MissionManager.SetMissionGameObjectState(BombList[mMissionBaseDestruction.GetBombNumber()], true);
                        mMissionBaseDestruction.AddMissionBombPoint(BombList[mMissionBaseDestruction.GetBombNumber()]);
                        mMissionBaseDestruction.mEffectPosition = BombList[mMissionBaseDestruction.GetBombNumber()].transform.position;
                    }
                    //ここ、さっきの隠蔽を戻す

                    var explosionPrefab = Resources.Load("_Old/_Effect/Demo/Base_Normal_Exp") as GameObject;
                    GameObject.Instantiate(explosionPrefab, NormalExplostion.position, Quaternion.identity);

                    var smokePrefab = Resources.Load("_Old/_Effect/Demo/Base_Final_Smoke") as GameObject;
                    GameObject.Instantiate(smokePrefab, FinalExplostion.position, Quaternion.identity);

                    AudioManager.GetInstance().PlaySound("_Old/_Audio/rpg/rpg-21_boom");

                    GameWorld world = GameApp.GetInstance().GetGameWorld();
                    if (null != world)
                    {
                        LocalPlayer player = world.GetLocalPlayer();
                        if (null != player && player.InPlayingState() && null != player.GetTransform())
                        {
                            var diff = player.GetTransform().position - transform.position;
                            if (diff.sqrMagnitude < ExplodeRadiusForPlayer * ExplodeRadiusForPlayer)
                            {
                                // Unlike the final blast, the full ExplodeDamageForPlayer is
                                // passed regardless of Hp.
                                player.OnHit(new DamageProperty( null, ExplodeDamageForPlayer));
                            }
                        }
                    }

                    var damageProperty = new DamageProperty(null, ExplodeDamageForEnemy);
                    damageProperty.criticalAttack = true;
                    damageProperty.isLocal = true;
                    damageProperty.wType = WeaponType.NoGun;
                    damageProperty.damageType = PlayerDamageType.EXPLOSION;

                    var hittedSet = new HashSet<Enemy>();

                    var enemies = Physics.OverlapSphere(transform.position, ExplodeRadiusForEnemy, 1 << PhysicsLayer.ENEMY);
                    foreach (var col in enemies)
                    {
                        if (col.gameObject.layer == PhysicsLayer.ENEMY)
                        {
                            var rootObject = Enemy.GetRootObjectByCollider(col);
                            if (rootObject.tag == TagName.ENEMY_ROOT)
                            {
                                var enemy = GameApp.GetInstance().GetGameWorld().GetEnemyByID(rootObject.name) as Enemy;
                                if (enemy != null && !hittedSet.Contains(enemy))
                                {
                                    damageProperty.hitpoint = enemy.GetTransform().position + Vector3.up*2.0f;
                                    enemy.HitEnemy(world.GetLocalPlayer(), damageProperty);
                                    hittedSet.Add(enemy);
                                }
                            }
                        }
                    }
                }

                // Runs after either blast; the raised count is the index MissionBombScript uses
                // for the next base and the value CheckIfComplete compares with the total.
                mMissionBaseDestruction.IncreaseBaseNumber();
                mMissionBaseDestruction.TriggerAction();
                MissionManager.GetInstance().SetLastRefreshTime();
                MissionManager.SetMissionGameObjectState(this.gameObject, false);
                GameApp.GetInstance().GetGameWorld().RemoveRadarPointByTransform(this.gameObject.transform);


            }

        }
        else if (mCheckTimer.Ready())
        {
            mCheckTimer.Do();

            GameWorld world = GameApp.GetInstance().GetGameWorld();
            if (null != world)
            {
                LocalPlayer player = world.GetLocalPlayer();
                if (null != player && player.InPlayingState() && null != player.GetTransform())
                {
                    if ((player.GetTransform().position - transform.position).sqrMagnitude <
                      Distance * Distance)
                    {
                        if (this.mStay)
                        {
                            // Time builds up from the second check inside; with a 0.5 interval and
                            // Time 3, the countdown starts on the eighth check in a row.
                            this.mStayTime += this.mCheckTimer.GetInterval();
                            // 進行度バー更新
                            MissionDetailsHUD.m_Instance.SetProgressBar(this.mStayTime / this.Time);
                        }
                        else
                        {
                            this.mStay = true;
                            //進行度バー、オンにする

                            MissionDetailsHUD.m_Instance.SetProgressBarActive(true);
                            MissionDetailsHUD.m_Instance.SetProgressBar(0.0f);
                        }
                        if (this.mStayTime > this.Time)
                        {
                            // Starting the countdown switches Update to the explosion branch on
                            // the following frames.
                            this.mReadyToExplode = true;
                            this.mStartExplodeTime = UnityEngine.Time.time;

                            MissionDetailsHUD.m_Instance.SetProgressBarActive(false);

                            if (null != BombFlash)
                            {
                                BombFlash.SetActive(true);
                            }

                        }

                        // Returns so the reset below runs only when the player is missing, not
                        // playing or out of range.
                        return;
                    }
                }


                // The stay restarts from zero once the player leaves or stops playing.
                this.mStay = false;
                this.mStayTime = 0f;
                MissionDetailsHUD.m_Instance.SetProgressBarActive(false);
            }


        }
    }

    public void SetMissionBaseDestruction(MissionBaseDestruction missionBaseDestruction)
    {
        mMissionBaseDestruction = missionBaseDestruction;
    }


}
