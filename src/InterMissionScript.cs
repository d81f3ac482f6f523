using UnityEngine;

// The between-missions screen of the online menu; it opens the friends screen, which hides its shared UI camera while open.
public class InterMissionScript : MonoBehaviour
{
	public const string FRIEND_UI = "UI/Menu/FriendUI/Prefab/FriendUI";

	private static InterMissionScript mInstance;

	public UICamera ShareUICamera;
	public GameObject FriendButton;

	public static InterMissionScript GetInstance()
	{
		return mInstance;
	}

	void Awake()
	{
		mInstance = this;
	}

	void Start()
	{
		UIEventListener.Get(FriendButton).onClick += OnButtonClick;
	}

	private void OnButtonClick(GameObject go)
	{
		AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
		Instantiate(Resources.Load(FRIEND_UI));
	}
}
