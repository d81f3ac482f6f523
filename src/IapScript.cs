/*
 * Purchase screen component that is the static instance while it exists and shows the Mithril page
 * when a page is opened.
 */
using UnityEngine;

public class IapScript : MonoBehaviour
{
	public enum IapType
	{
		Mithril
	}

	public static IapScript mInstance;

	public GameObject MithrilPage;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	public void OpenPage(IapType type)
	{
		MithrilPage.SetActive(true);
	}
}
