using UnityEngine;

// One row of the friend list: the friend's name, the summons left when picking a friend for an offline summon, a highlight while it is selected, and Remove.
public class FriendContent : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel RemainCountLabel;
	public GameObject Highlight;
	public GameObject RemoveButton;

	private int mUserId;

	void Start()
	{
		UIEventListener.Get(RemoveButton).onClick += OnRemoveClick;
	}

	public void Init(OnlineFriend friend, bool forOfflineSummon, int remainCount)
	{
		mUserId = friend.GetUserId();
		NameLabel.text = friend.GetName();
		RemainCountLabel.gameObject.SetActive(forOfflineSummon);
		RemainCountLabel.text = remainCount + "/" + friend.GetMaxCount();
	}

	public void SetHighlight(bool highlight)
	{
		Highlight.SetActive(highlight);
	}

	private void OnRemoveClick(GameObject go)
	{
		AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
		GameApp.GetInstance().GetWWWManager().SendRequest(new SwFriendRemoveRequest(mUserId));
	}
}
