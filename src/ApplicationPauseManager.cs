using UnityEngine;

public class ApplicationPauseManager : MonoBehaviour
{
	public static ApplicationPauseManager mInstance;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		mInstance = null;
	}
}
