/*
 * Flags whether the player and a defender robot are inside this area, checking every 0.5 by
 * squared distance against Distance. The robot is found from the world's robot list and cached,
 * and both results are written to their StayInEnemiesArea fields on each check.
 */
using UnityEngine;

public class MissionEnemiesAreaScript : UnityEngine.MonoBehaviour
{
    public int Distance = 10;

    private Timer mCheckTimer = new Timer();
    private Robot NPC;

    // Use this for initialization
    void Start()
    {
        mCheckTimer.SetTimer(0.5f, false);
    }

    // Update is called once per frame
    void Update()
    {
        if (mCheckTimer.Ready())
        {
            mCheckTimer.Do();

            GameWorld world = GameApp.GetInstance().GetGameWorld();
            if (null != world)
            {
                if (NPC == null)
                {
                    var npclist = world.GetRobotList();
                    // The loop does not break, so with several defenders the last one in the list
                    // is kept.
                    foreach (var npc in npclist)
                    {
                        if (npc.GetRobotType() == ERobotType.DEFENDER)
                        {
                            NPC = npc;
                        }
                    }
                }

                //最初はNPCまだ到着しないであろう、遅れて図した方がいい
                if (NPC != null)
                {
                    // The defender may not exist yet at start, so the lookup above repeats on each
                    // check until one is found.
                    if (null != NPC.GetTransform())
                    {
                        NPC.StayInEnemiesArea = ((NPC.GetTransform().position - transform.position).sqrMagnitude <
                        Distance * Distance) ? true : false;
                    }
                }
                

                LocalPlayer player = world.GetLocalPlayer();
                if (null != player && null != player.GetTransform())
                {
                    // Distance 10 means sqrMagnitude below 100; unlike the other mission scripts,
                    // this also runs when the player is not in the playing state.
                    player.StayInEnemiesArea = ((player.GetTransform().position - transform.position).sqrMagnitude <
                        Distance * Distance) ? true : false;
                }
            }
        }
    }
}
