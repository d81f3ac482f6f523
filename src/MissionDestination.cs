/*
 * Runs a route mission: the player must reach a chain of scene destinations in the order listed in
 * the data table, with only the current one shown. LoadConfig reads the ordered id list.
 * LevelStart hides every tagged destination, links each configured one to the next through its
 * Next field and shows the first. Each MissionDestinationCheckScript then reports its arrival,
 * reveals its Next and moves mCurrentPointScript, while CheckIfComplete succeeds once the last
 * point reports Arrived. On one stage and difficulty it also attaches an instruction object to the
 * player that tracks the current destination.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MissionDestination : Mission
{
    /// <summary>
    /// The destination for the last configured id; its Arrived flag is the only completion test.
    /// </summary>
    private MissionDestinationCheckScript mLastPointScript;
    /// <summary>
    /// Public because MissionDestinationCheckScript replaces it with the next point on arrival.
    /// </summary>
    public MissionDestinationCheckScript mCurrentPointScript;

    private List<byte> mIdList;
    private List<MissionDestinationCheckScript> mScriptList;

    /// <summary>
    /// Number of configured destinations actually found in the scene; during LevelStart it is also
    /// the next Id handed out.
    /// </summary>
    private int mTotalNumber;
    private int mArrivedNumber;

    /// <summary>
    /// Only created on the stage and mode checked in LevelStart; otherwise it stays null and every
    /// use is skipped.
    /// </summary>
    private GameObject instructObject = null;

    public override void LoadConfig(int i)
    {
        base.LoadConfig(i);
        GameDataTable dataTable = GetDataTable();
        mIdList = new List<byte>();

        for (int row = 0; row < dataTable.Count; row++)
        {
            int rowId = dataTable.GetInt(row, 0);

            if (rowId == this.ID)
            {
                int waypointCount = dataTable.GetInt(row, 1);

                for (int j = 0; j < waypointCount; j++)
                {
                    byte id = (byte)dataTable.GetInt(row, 2 + j);
                    // Repeated ids are dropped, keeping the first position, e.g. 3, 5, 3, 7
                    // becomes 3, 5, 7, so each destination appears once in the chain.
                    if (!mIdList.Contains(id))
                    {
                        mIdList.Add(id);
                    }
                }
                // Only the first matching row is used.
                break;
            }
        }
    }

    //mIDList listはでータで、たくさんあり、Destinationの順番を決めている
    //mScriptList listはホール中、Destinationシーン上でたくさんある
    //する必要なのは
    //1/mIDList中、数字はそれぞれ一個ずつやるからだ。たくさんやったら間違える
    //2/destinationは到着したら、すぐ次はポイントを更新する

    public override void LevelStart()
    {
        base.LevelStart();

        mProcess = EMissionProcess.NORMAL;
        mTotalNumber = 0;
        mArrivedNumber = 0;

        // Maps the numeric suffix of each destination's name, cast to byte, to its object, so
        // config ids can be looked up directly.
        Dictionary<byte, GameObject> destinationById = new Dictionary<byte, GameObject>();
        GameObject[] destinationObjectArray = GameObject.FindGameObjectsWithTag(TagName.MISSION_DESTINATION);

        GameObject lastGameObject = null;

        //ここから場面上にすべてのmissionDistinationを探し、表示せず
        //set True;2つを記録する　１　場面上に　２　リスト中の順番、という訳だ
        mScriptList = new List<MissionDestinationCheckScript>();
        foreach (var item in destinationObjectArray)
        {
            int sceneId;
            string p = item.name.Replace(MissionNamePrefix.DESTINATION, string.Empty);

            if (int.TryParse(p, out sceneId))
            {
                //set instance not active.
                MissionManager.SetMissionGameObjectState(item, false);

                // Dictionary ( IDで記録して )
                if (!destinationById.ContainsKey((byte)sceneId))
                {
                    //ここで記録する
                    destinationById.Add((byte)sceneId, item);
                }
                else
                {
                    // With a duplicate suffix, the first object found keeps the id and this one is
                    // ignored, though it was still hidden above.
                    Debug.LogError("Duplicated Destination ID = " + sceneId);
                }
            }
            else
            {
                Debug.LogError("Failed to parse id. p = " + p);
            }
        }//記録終わり

        // Walks the config order; an id with no scene object is logged and skipped, and because
        // lastGameObject is unchanged, the previous point's Next jumps over it.
        for (int i = 0; i < mIdList.Count; i++)
        {
            byte id = mIdList[i];
            //randomリスト中、destinationのIDを読みだして、本当にあるかを確認
            if (destinationById.ContainsKey(id))
            {
                MissionDestinationCheckScript script = destinationById[id].GetComponent<MissionDestinationCheckScript>();
                // Id is the position among the found points, e.g. ids 3, 5, 7 get 0, 1, 2; it also
                // forms the radar key "Destination0" and so on.
                script.Id = mTotalNumber;

                script.SetMissionDestination(this);
                //全部のDestinationをカウントしてる。プログレスバー用
                mTotalNumber++;

                //最初の一つはみえるようにする
                if (lastGameObject == null)
                {
                    // Only the first found point is shown and put on the radar; later ones wait to
                    // be revealed through Next.
                    MissionManager.SetMissionGameObjectState(destinationById[id], true);
                    //道表示して
                    AddRadarPoint(script);
                    //今のpointScriptを記録
                    mCurrentPointScript = script;   
                    //ここから、表せるスタート
                    //この後次の目標決める
                }
                else
                {
                    //下面的else中、是为了决定即将看到的一个的目的地，与Mission没关系
                    MissionDestinationCheckScript lastScript = lastGameObject.GetComponent<MissionDestinationCheckScript>();
                    // Links the previous point to this one, building the chain that
                    // MissionDestinationCheckScript follows on arrival.
                    if (null != lastScript)
                    {
                        //最後、手前のnextを設定すると書いたりる
                        lastScript.Next = destinationById[id];
                    }
                }


                //最後のポイント記録しとく。ミッション完了のチェック用
                if (i == mIdList.Count - 1)
                {
                    // Only set when the last configured id was found in the scene.
                    mLastPointScript = script;
                }

                lastGameObject = destinationById[mIdList[i]];
            }
            else
            {
                Debug.LogError("Failed to find Destination GameObject ID = " + mIdList[i]);
            }
        }

        // Splits the time limit over the found points, e.g. 120 over 4 gives 30.
        mMissionRefreshInterval = (float)this.TimeLimitation / (float)mTotalNumber;


        instructObject = null;

        // Only for stage index 0, sub-stage 1 on easy.
        if (GameApp.GetInstance().GetUserState().GetSelectedStageIndexGeneral() == 0 && GameApp.GetInstance().GetUserState().GetSelectedSubStageIndexGeneral() == 1 && GameApp.GetInstance().GetUserState().GetSelectedDifficultMode() == EDifficultMode.EASY)
        {

            UnityEngine.Object instrucObj = Resources.Load(EffectName.MISSION_INSTRUCTION);

            LocalPlayer player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();

            // Placed 2.5 units above the player and parented to the player so it follows; it stays
            // inactive until ReFreshMissionTarget enables it.
            instructObject = UnityEngine.Object.Instantiate(instrucObj, player.GetPosition() + Vector3.up * 2.5f, Quaternion.identity) as GameObject;

            instructObject.transform.parent = player.GetTransform();

            player.InstructionObject = instructObject.transform;
            player.InstructionTarget = mCurrentPointScript.transform;

            instructObject.SetActive(false);
        }

    }

    public override EMissionProcess CheckIfComplete()
    {
        //如果Mission还在运作，检查case：最后一个点已经到达
        if (mProcess == EMissionProcess.NORMAL)
        {
            if (mLastPointScript != null && mLastPointScript.Arrived)
            {
                mProcess = EMissionProcess.SUCCESS;

                if (instructObject != null)
                {
                    GameObject.Destroy(instructObject);
                }
            }
            else
            {
                // Retargets the instruction on each check because the check scripts replace
                // mCurrentPointScript on arrival.
                if(instructObject != null)
                    GameApp.GetInstance().GetGameWorld().GetLocalPlayer().InstructionTarget = mCurrentPointScript.transform;
            }
        }
        return mProcess;
    }

    public override float GetProgressPercentage()
    {
        // E.g. 2 arrived of 4 gives 0.5.
        return (float)mArrivedNumber / (float)mTotalNumber;
    }

    public override string GetProgressText()
    {
        return SummaryText + " " + "[e4ce00](" + mArrivedNumber + " / " + mTotalNumber + ")[-]";
    }

    public void IncreaseArrivedNumber()
    {
        ++mArrivedNumber;
    }

    public void AddRadarPoint(MissionDestinationCheckScript missionDestinationCheckScript)
    {
        // "Destination" plus Id is the same key ReFreshMissionTarget passes to the radar effect.
        GameApp.GetInstance().GetGameWorld().AddRadarPoint(TagName.MISSION_DESTINATION, "Destination" + missionDestinationCheckScript.Id, missionDestinationCheckScript.gameObject.transform, true);
    }

    public void RemoveRadarPoint(MissionDestinationCheckScript missionDestinationCheckScript)
    {
        GameApp.GetInstance().GetGameWorld().RemoveRadarPointByTransform(missionDestinationCheckScript.transform);
    }

    // ミッション更新
    public override void ReFreshMissionTarget()
    {
        base.ReFreshMissionTarget();

        if ((null != UIRadar.mInstance) && (null != MissionDetailsHUD.m_Instance))
        {
            // Points the refresh effect at the current point under the same key AddRadarPoint
            // used.
            UIRadar.mInstance.RefreshTargetEffect("Destination" + mCurrentPointScript.Id, mCurrentPointScript.gameObject.transform.position);

            // Refresh Mission Text
            MissionDetailsHUD.m_Instance.RefreshMission();
        }

        if(instructObject != null)
        {
            instructObject.SetActive(true);
        }
    }

}
