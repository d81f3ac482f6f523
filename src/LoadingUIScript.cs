/*
 * A loading panel that survives scene changes, starts hidden, and hides again after each level
 * load until ShowAfterMissionTip shows it.
 */
using UnityEngine;

public class LoadingUIScript : MonoBehaviour
{
	public static LoadingUIScript mInstance;

	public GameObject Panel;

	void Awake()
	{
		mInstance = this;
		// Keeping the object across loads is what lets OnLevelWasLoaded run for later scenes.
		DontDestroyOnLoad(gameObject);
		Panel.SetActive(false);
	}

	void OnLevelWasLoaded(int level)
	{
		Panel.SetActive(false);
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	public void ShowAfterMissionTip(GameState state, MissionType missionType, bool isWin, bool isQuit)
	{
		// Repeated calls while the panel is visible neither log nor change anything.
		if (!Panel.activeSelf)
		{
			Debug.Log("[Loading] " + state);
			Panel.SetActive(true);
		}
	}
}
