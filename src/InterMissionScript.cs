using UnityEngine;

// The between-missions screen; the friends screen hides its shared UI camera while open.
public class InterMissionScript : MonoBehaviour
{
	private static InterMissionScript mInstance;

	public UICamera ShareUICamera;

	public static InterMissionScript GetInstance()
	{
		return mInstance;
	}

	void Awake()
	{
		mInstance = this;
	}
}
