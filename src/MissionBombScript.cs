/*
 * Acts as one bomb site: once the local player has stayed within Distance for longer than Time, it
 * reveals the current enemy base, hides itself and advances the mission's bomb counter. It checks
 * on a 0.5 interval timer instead of every frame, and relies on MissionBaseDestruction.LevelStart
 * to call SetMissionBaseDestruction and fill BaseScript before it fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionBombScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// True once the player was inside the radius on a previous check; the first check inside only
    /// shows the bar.
    /// </summary>
    private bool mStay = false;
    /// <summary>
    /// Accumulated time inside the radius, reset to 0 whenever a check finds the player outside or
    /// not playing.
    /// </summary>
    private float mStayTime = 0f;

    public int Distance = 2;
    public float Time = 3;

    private Timer mCheckTimer = new Timer();

    private MissionBaseDestruction mMissionBaseDestruction;

    /// <summary>
    /// Replaced in LevelStart by the mission's own base list, which is indexed by the base counter
    /// to pick the base to reveal.
    /// </summary>
    public List<MissionEnemyBaseScript> BaseScript = new List<MissionEnemyBaseScript>();


    // Use this for initialization
    void Start()
    {
        mCheckTimer.SetTimer(0.5f, false);
        mStay = false;
        mStayTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (mCheckTimer.Ready())
        {
            mCheckTimer.Do();

            GameWorld world = GameApp.GetInstance().GetGameWorld();
            if (null != world && null != MissionDetailsHUD.m_Instance)
            {
                LocalPlayer player = world.GetLocalPlayer();
                if (null != player && player.InPlayingState() && null != player.GetTransform())
                {
                    // Compares squared distances to avoid a square root, e.g. Distance 2 means
                    // sqrMagnitude below 4.
                    if ((player.GetTransform().position - transform.position).sqrMagnitude < Distance*Distance)
                    {
                        if (this.mStay)
                        {
                            // Time builds up only from the second check inside; with a 0.5
                            // interval and Time 3, the total first passes 3 on the eighth check in
                            // a row, at 3.5.
                            this.mStayTime += this.mCheckTimer.GetInterval();
                            // 進行度バー更新
                            MissionDetailsHUD.m_Instance.SetProgressBar( this.mStayTime / this.Time );
                        }
                        else
                        {
                            this.mStay = true;
                            //進行度バー、オンにする

                            MissionDetailsHUD.m_Instance.SetProgressBarActive(true);
                            MissionDetailsHUD.m_Instance.SetProgressBar( 0.0f );
                        }
                        if (this.mStayTime > this.Time)
                        {
                            // The base counter equals the number of bases already destroyed, so it
                            // points at the base that follows this bomb.
                            if (BaseScript[mMissionBaseDestruction.GetBaseNumber()] != null)
                            {
                                MissionManager.SetMissionGameObjectState(BaseScript[mMissionBaseDestruction.GetBaseNumber()].gameObject, true);
                                mMissionBaseDestruction.AddMissionEnemyBasePoint(BaseScript[mMissionBaseDestruction.GetBaseNumber()].gameObject);
                                // Show Effect
                                mMissionBaseDestruction.mEffectPosition = BaseScript[mMissionBaseDestruction.GetBaseNumber()].transform.position;
                            }

                            MissionManager.SetMissionGameObjectState(this.gameObject, false);
                            GameApp.GetInstance().GetGameWorld().RemoveRadarPointByTransform(this.gameObject.transform);
                            MissionDetailsHUD.m_Instance.SetProgressBarActive(false);

                            mMissionBaseDestruction.IncreaseBombNumber();
                            // TriggerAction runs after the counter change, so anything it does
                            // sees the new bomb count.
                            mMissionBaseDestruction.TriggerAction();
                            MissionManager.GetInstance().SetLastRefreshTime();
                        }

                        // Returns so the reset below runs only when the player is missing, not
                        // playing or out of range.
                        return;
                    }
                }

                // The stay must start again from zero once the player leaves the radius or stops
                // playing.
                this.mStay = false;
                this.mStayTime = 0f;
                if (MissionDetailsHUD.m_Instance != null)
                {
                    MissionDetailsHUD.m_Instance.SetProgressBarActive(false);
                }
            }


        }
    }

    public void SetMissionBaseDestruction(MissionBaseDestruction missionBaseDestruction)
    {
        mMissionBaseDestruction = missionBaseDestruction;
    }
}
