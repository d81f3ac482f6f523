/*
 * Drives the game world each frame once Init has run. Init creates the world and, in multiplayer,
 * sends a GetSceneStateRequest. Update and LateUpdate do nothing before Init. OnDestroy removes
 * the player objects unless the world is switching to the boss level.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainScript : MonoBehaviour {
	
	protected NetworkManager networkMgr;
	public bool bInit;
	// Use this for initialization
	void Start () {
		bInit = false;
	}

	public void Init()
	{
        if(GameApp.GetInstance().GetGameMode().IsMultiPlayer())
            networkMgr = GameApp.GetInstance().GetNetworkManager();

        GameApp.GetInstance().CreateGameWorld();
		
        if (GameApp.GetInstance().GetGameMode().IsMultiPlayer())
        {
            networkMgr.SendRequest(new GetSceneStateRequest());
        }
		bInit = true;
	}

	void Update()
	{
		if(!bInit)
			return;
		
        // Time and received packets are handled before the world loop, so that frame's world step
        // sees them.
        if (GameApp.GetInstance().GetGameMode().IsMultiPlayer())
        {
            TimeManager.GetInstance().Loop();
            networkMgr.ProcessReceivedPackets();
        }

		GameApp.GetInstance().GetGameWorld().Loop( Time.deltaTime );
	}
	
	void LateUpdate()
	{
		if(!bInit)
			return;
		GameApp.GetInstance().GetGameWorld().LateLoop( Time.deltaTime );
	}

    void OnDestroy()
    {
        // In the SwitchBossLevel state the player objects are left alive.
        if ( GameApp.GetInstance().GetGameWorld() != null &&
            GameApp.GetInstance().GetGameWorld().State != GameState.SwitchBossLevel)
        {
            if ( GameApp.GetInstance().GetGameWorld().GetLocalPlayer() != null )
                GameObject.Destroy(GameApp.GetInstance().GetGameWorld().GetLocalPlayer().GetObject());

            List<RemotePlayer> remotePlayers = GameApp.GetInstance().GetGameWorld().GetRemotePlayers();
            if (remotePlayers != null)
            {
                foreach (RemotePlayer p in remotePlayers)
                {
                    if (p != null)
                        GameObject.Destroy(p.GetObject());
                }
            }
        }
    }
}
