using UnityEngine;

// The result page of an online match; Exit goes back to the online menu.
public class PVPResultPageUI : MonoBehaviour
{
	public static PVPResultPageUI mInstance;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	public void Exit()
	{
		GameWorld.LoadLevel(UIStateManager.ONLINE_MENU_SCENE, ELevelType.MENU);
	}
}
