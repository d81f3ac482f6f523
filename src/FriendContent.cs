using UnityEngine;

// One row of the friend list: the friend's name, and a highlight while it is selected.
public class FriendContent : MonoBehaviour
{
	public UILabel NameLabel;
	public GameObject Highlight;

	public void Init(OnlineFriend friend, bool forOfflineSummon, int remainCount)
	{
		NameLabel.text = friend.GetName();
	}

	public void SetHighlight(bool highlight)
	{
		Highlight.SetActive(highlight);
	}
}
