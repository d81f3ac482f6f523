/*
 * Marks one destination of a route: it polls every 0.1 for the local player within Distance and
 * fills the HUD progress bar while the player stays. Once the stay exceeds Time, it marks itself
 * arrived and advances the MissionDestination counter. It then reveals the Next point in the
 * chain, makes it the mission's current point and hides itself. MissionDestination.LevelStart must
 * call SetMissionDestination and set Next beforehand.
 */
using UnityEngine;

public class MissionDestinationCheckScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Set by MissionDestination.LevelStart to the following point in config order; null for the
    /// last point, which ends the chain.
    /// </summary>
    public GameObject Next;
    private MissionDestination mMissionDestination;
    public bool NeedShowProcessBar;
    public int Distance = 5;
    /// <summary>
    /// Stay needed to arrive; with the 0.1 interval, the total first goes past 1 roughly a second
    /// after the first check in range.
    /// </summary>
    public float Time = 1;
    /// <summary>
    /// Once true, Update stops all checks for this point, and CheckIfComplete can read it through
    /// Arrived.
    /// </summary>
    private bool mArrived = false;
    private bool mStay = false;
    private float mStayTime = 0f;

    private Timer mCheckTimer = new Timer();

    public int Id { get; set; }

    public bool Arrived { get { return mArrived; } }


    // Use this for initialization
    void Start()
    {
        mCheckTimer.SetTimer(0.1f, false);
        mArrived = false;
        mStay = false;
        mStayTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing is checked after arrival, so a point cannot count twice.
        if (!mArrived && mCheckTimer.Ready())
        {
            mCheckTimer.Do();

            GameWorld world = GameApp.GetInstance().GetGameWorld();
            if (null != world)
            {
                var player = world.GetLocalPlayer();
                if (null != player && player.InPlayingState() && null != player.GetTransform())
                {
                    if ((player.GetTransform().position - transform.position).sqrMagnitude <
                        Distance * Distance)
                    {
                        if (this.mStay)
                        {
                            this.mStayTime += this.mCheckTimer.GetInterval();
                            // 進行度バー更新

                            MissionDetailsHUD.m_Instance.SetProgressBar(this.mStayTime / this.Time);
                        }
                        else
                        {
                            // The first check inside only starts the bar at 0; time builds up from
                            // the next one.
                            this.mStay = true;
                            //進行度バー、オンにする

                            MissionDetailsHUD.m_Instance.SetProgressBarActive(true);
                            MissionDetailsHUD.m_Instance.SetProgressBar(0.0f);
                        }
                        if (this.mStayTime > this.Time)
                        {
                            // Order matters: the counter rises and TriggerAction runs before Next
                            // is revealed and mCurrentPointScript changes.
                            mArrived = true;

                            mMissionDestination.IncreaseArrivedNumber();
                            //次のポイントセット
                            mMissionDestination.TriggerAction();
                            MissionManager.GetInstance().SetLastRefreshTime();
                            // For the last point Next is null, so nothing new is revealed, and the
                            // mission's CheckIfComplete sees Arrived.
                            if (Next != null)
                            {
                                MissionManager.SetMissionGameObjectState(Next, true);
                                Next.SetActive(true);
                                var script = Next.GetComponent<MissionDestinationCheckScript>();
                                if (script != null)
                                {
                                    mMissionDestination.AddRadarPoint(script);
                                    //現在のPointScriptを記録
                                    mMissionDestination.mCurrentPointScript = script;
                                }
                                //現在のPointをクリア
                                mMissionDestination.RemoveRadarPoint( this );
                            }
                            MissionManager.SetMissionGameObjectState(this.gameObject, false);
                            if (MissionDetailsHUD.m_Instance != null)
                            {
                                MissionDetailsHUD.m_Instance.SetProgressBarActive(false);
                            }
                        }
                        return;
                    }

                }

                // When the player is out of range, missing or not playing, the stay restarts from
                // zero.
                this.mStay = false;
                this.mStayTime = 0f;
                if( MissionDetailsHUD.m_Instance != null )
                {
                    MissionDetailsHUD.m_Instance.SetProgressBarActive(false);
                }
            }
        }


    }

    public void SetMissionDestination(MissionDestination missionDestination)
    {
        mMissionDestination = missionDestination;
    }
}
