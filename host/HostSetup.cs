// The start's scene setup: what the first scene would hold, the prefabs the game loads by path and the scenes it loads by name.
using UnityEngine;

public static class HostSetup
{
	public static void Start()
	{
		UnityStandIn.Reset();
		GameApp.GetInstance().CreateGameAppScript();
		HostActions.Frames(1);
	}
}
