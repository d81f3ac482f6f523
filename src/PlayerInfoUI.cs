/*
 * Keeps the last awakened panel as the static local instance; ShowModels only activates its avatar
 * model.
 */
using UnityEngine;

public class PlayerInfoUI : MonoBehaviour
{
	public static PlayerInfoUI mLocalInstance;

	public GameObject AvatarFrame;
	public GameObject AvatarModel;
	public UILabel PlayerName;

	void Awake()
	{
		mLocalInstance = this;
	}

	void OnDestroy()
	{
		mLocalInstance = null;
	}

	public void ShowModels()
	{
		AvatarModel.SetActive(true);
	}
}
