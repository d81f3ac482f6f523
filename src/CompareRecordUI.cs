using UnityEngine;

public class CompareRecordUI : MonoBehaviour
{
	public static CompareRecordUI mInstance;

	public GameObject UseLocalButton;

	public bool IsRegisted { get; set; }

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	public void ShowUseLocalButton(bool show)
	{
		// UseLocalButton must be assigned before this is called.
		UseLocalButton.SetActive(show);
	}
}
