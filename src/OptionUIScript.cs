/*
 * Keeps a static handle to the live options screen; SetIsInMainMenu toggles its main page, and
 * Exit destroys the screen.
 */
using UnityEngine;

public class OptionUIScript : MonoBehaviour
{
	public static OptionUIScript mInstance;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	public void SetIsInMainMenu(bool isInMainMenu)
	{
		OptionMainPageScript mainPage = GetComponentInChildren<OptionMainPageScript>();
		if (mainPage != null)
		{
			mainPage.SetEnable(isInMainMenu);
		}
	}

	public void Exit()
	{
		Destroy(gameObject);
	}
}
