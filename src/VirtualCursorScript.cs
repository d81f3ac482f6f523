/*
 * Exposes the most recently awoken instance through mInstance and clears it when destroyed.
 */
using UnityEngine;

public class VirtualCursorScript : MonoBehaviour
{
	public static VirtualCursorScript mInstance;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		mInstance = null;
	}
}
