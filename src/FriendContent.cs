using UnityEngine;

// One row of the friend list: the friend's name, the summons left when picking a friend for an offline summon, and a highlight while it is selected.
public class FriendContent : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel RemainCountLabel;
	public GameObject Highlight;

	public void Init(OnlineFriend friend, bool forOfflineSummon, int remainCount)
	{
		NameLabel.text = friend.GetName();
		RemainCountLabel.gameObject.SetActive(forOfflineSummon);
		RemainCountLabel.text = remainCount + "/" + friend.GetMaxCount();
	}

	public void SetHighlight(bool highlight)
	{
		Highlight.SetActive(highlight);
	}
}
