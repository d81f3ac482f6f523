/*
 * Runs a mission where the player alternates between planting bombs and blowing up enemy bases,
 * with one target revealed at a time. LoadConfig reads base and bomb ids from the data table.
 * LevelStart hides every tagged scene base and bomb, keeps the configured ones in config order,
 * gives each the same mission instance and lists, and shows the first bomb. MissionBombScript and
 * MissionEnemyBaseScript drive the sequence: they call IncreaseBombNumber and IncreaseBaseNumber,
 * then read the counters back to pick which object to reveal next. CheckIfComplete reports success
 * once the base counter reaches the configured bomb count.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class MissionBaseDestruction : Mission
{
    /// <summary>
    /// Bomb ids from the config row, in column order; this order decides the order of
    /// mBombScriptList and so of each base's BombList.
    /// </summary>
    private List<byte> mBombIdList;
    private List<MissionEnemyBaseScript> mBaseScriptList = new List<MissionEnemyBaseScript>();
    private List<MissionBombScript> mBombScriptList = new List<MissionBombScript>();
    private List<byte> mBaseIdList;
    /// <summary>
    /// Counts bases that finished exploding; MissionBombScript also uses it as the index of the
    /// next base to reveal.
    /// </summary>
    private int mCurrentBaseId;
    /// <summary>
    /// Counts bombs planted; MissionEnemyBaseScript uses it as the index of the next bomb and
    /// compares it with BombList.Count to choose the final explosion.
    /// </summary>
    private int mCurrentBombId;
    /// <summary>
    /// Set from the bomb count and compared with the base counter for completion, so a mission with
    /// 3 bombs succeeds after the third base explosion.
    /// </summary>
    private int mTotalNumber;

    /// <summary>
    /// Position the radar refresh effect points at; the bomb and base scripts move it to whichever
    /// target was just revealed.
    /// </summary>
    public Vector3 mEffectPosition;

    public override void LoadConfig(int i)
    {
        base.LoadConfig(i);

        GameDataTable dataTable = GetDataTable();

        mBombIdList = new List<byte>();

        mBaseIdList = new List<byte>();

        // Only the first row whose column 0 equals this mission's ID is read; if none matches,
        // both lists stay empty.
        for (int row = 0; row < dataTable.Count; row++)
        {
            int rowId = dataTable.GetInt(row, 0);

            if (rowId == this.ID)
            {
                int baseNum = dataTable.GetInt(row, 1);

                for (int baseIndex = 0; baseIndex < baseNum; baseIndex++)
                {
                    // Base ids are read from column 2 onward, and the bomb count sits at column 7
                    // with bomb ids from column 8, whatever the base count is.
                    byte baseId = (byte)dataTable.GetInt(row, 2 + baseIndex);
                    mBaseIdList.Add(baseId);
                }
                int bombNum = dataTable.GetInt(row, 7);

                for (int bombIndex = 0; bombIndex < bombNum; bombIndex++)
                {
                    byte bombId = (byte)dataTable.GetInt(row, 8 + bombIndex);
                    mBombIdList.Add(bombId);
                }

                mTotalNumber = bombNum;
                break;
            }
        }
    }

    // すべて俯瞰して、シーン上のターゲットをセットする
    public override void LevelStart()
    {
        base.LevelStart();

        mProcess = EMissionProcess.NORMAL;
        mCurrentBaseId = 0;
        mCurrentBombId = 0;
        mBaseScriptList = new List<MissionEnemyBaseScript>();
        mBombScriptList = new List<MissionBombScript>();

        GameObject[] EnmemyBaseObjectArray = GameObject.FindGameObjectsWithTag(TagName.MISSION_ENEMY_BASE);
        // The outer loop over config ids keeps mBaseScriptList in config order rather than scene
        // order; every parsed base object is hidden whether or not it matches.
        foreach (var id in mBaseIdList)
        {
            foreach (var g in EnmemyBaseObjectArray)
            {
                int sceneId;
                // Scene objects are matched by name: the prefix is stripped and the rest must
                // parse as an integer, e.g. the prefix followed by 12 matches id 12.
                string p = g.name.Replace(MissionNamePrefix.ENEMY_BASE, string.Empty);
                if (int.TryParse(p, out sceneId))
                {
                    if (id == sceneId)
                    {
                        mBaseScriptList.Add(g.GetComponent<MissionEnemyBaseScript>());
                    }
                    MissionManager.SetMissionGameObjectState(g, false);
                    continue;
                }
                else
                {
                    Debug.LogError("Failed to parse id. p = " + p);
                }

            }
        }

        GameObject[] BombObjectArray = GameObject.FindGameObjectsWithTag(TagName.MISSION_BOMB);
        {
            foreach (var id in mBombIdList)
            {
                foreach (var g in BombObjectArray)
                {
                    int sceneId;
                    string p = g.name.Replace(MissionNamePrefix.BOMB, string.Empty);
                    if (int.TryParse(p, out sceneId))
                    {
                        if (id == sceneId)
                        {
                            var bombScript = g.GetComponent<MissionBombScript>();
                            mBombScriptList.Add(bombScript);
                            // Every bomb gets a reference to the same mBaseScriptList, so
                            // MissionBombScript indexes the mission's own base list by the base
                            // counter.
                            bombScript.BaseScript = mBaseScriptList;
                        }
                        MissionManager.SetMissionGameObjectState(g, false);
                        continue;
                    }
                    else
                    {
                        Debug.LogError("Failed to parse id. p = " + p);
                    }
                }
            }

            foreach (var item in mBombScriptList)
            {
                item.SetMissionBaseDestruction(this);
            }
            // Each base gets its own BombList holding every configured bomb, so the bomb count
            // alone decides which bomb comes next and when a base is the last.
            foreach (var item in mBaseScriptList)
            {
                item.SetMissionBaseDestruction(this);

                item.BombList = new List<GameObject>();
                for (int i = 0; i < mBombScriptList.Count; ++i)
                {
                    item.BombList.Add(mBombScriptList[i].gameObject);
                }
            }
        }


        {
            // Only the first bomb is shown and put on the radar; the rest are revealed one by one
            // as bases explode.
            if (mBaseScriptList[0].BombList.Count > 0)
            {
                MissionManager.SetMissionGameObjectState(mBaseScriptList[0].BombList[0], true);
                this.AddMissionBombPoint(mBaseScriptList[0].BombList[0]);
                mEffectPosition = mBaseScriptList[0].BombList[0].transform.position;
            }
        }

        // Splits the time limit evenly over all targets, e.g. 300 over 3 bases and 3 bombs gives
        // an interval of 50.
        mMissionRefreshInterval = (float)(this.TimeLimitation) / (float)(mBaseIdList.Count + mBombIdList.Count);
    }

    public override EMissionProcess CheckIfComplete()
    {
        if (mProcess == EMissionProcess.NORMAL )
        {
            // Worked sequence with 3 bombs and 3 bases: bomb 0 reveals base 0, base 0's blast
            // reveals bomb 1, and so on until base 2 sees 3 bombs planted, makes the final blast
            // and raises the base counter to 3.
            if (mCurrentBaseId == mTotalNumber)
            {
                mProcess = EMissionProcess.SUCCESS;
            }
        }
        return mProcess;
    }

    public override string GetProgressText()
    {
        // Shows bases destroyed over total inside the markup tags, e.g. "(1 / 3)".
        return SummaryText + " " + "[e4ce00](" + mCurrentBaseId + " / " + mTotalNumber + ")[-]";
    }

    public void IncreaseBombNumber()
    {
        ++mCurrentBombId;
    }

    public void IncreaseBaseNumber()
    {
        ++mCurrentBaseId;
    }

    public int GetBombNumber()
    {
        return mCurrentBombId;
    }

    public int GetBaseNumber()
    {
        return mCurrentBaseId;
    }
    public void AddMissionEnemyBasePoint(GameObject go)
    {
        GameApp.GetInstance().GetGameWorld().AddRadarPoint(TagName.MISSION_ENEMY_BASE, "enemyBase", go.transform);
    }

    public void AddMissionBombPoint(GameObject go)
    {
        GameApp.GetInstance().GetGameWorld().AddRadarPoint(TagName.MISSION_BOMB, "bomb", go.transform);
    }

    public override float GetProgressPercentage()
    {
        // E.g. 1 base destroyed of 3 gives about 0.33.
        return (float)mCurrentBaseId / (float)mTotalNumber;
    }

    // ミッション更新
    public override void ReFreshMissionTarget()
    {
        base.ReFreshMissionTarget();

        // Skipped while either the radar or the details HUD instance is missing.
        if ((null != UIRadar.mInstance) && (null != MissionDetailsHUD.m_Instance))
        {
            UIRadar.mInstance.RefreshTargetEffect("RefreshMissionBaseDestruction", mEffectPosition);

            // Refresh Mission Text
            MissionDetailsHUD.m_Instance.RefreshMission();
        }
    }


}
