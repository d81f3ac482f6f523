using UnityEngine;

// The void-mode menu; its scene comes with void mode.
public class SwVoidMenuScript : MonoBehaviour
{
	public static SwVoidMenuScript mInstance;

	void Awake()
	{
		mInstance = this;
	}

	public void ReceiveOnlineInfo()
	{
	}
}
