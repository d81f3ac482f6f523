/*
 * Init stores the inviter's user id. Both buttons share one click handler, which plays the confirm
 * sound and tells the buttons apart by the clicked object: Accept sends an accept request for that
 * id, and anything else sends an ignore request.
 */
using UnityEngine;

// One row of the invitation list: the inviting player's name, Accept and Ignore.
public class FriendInvitationContent : MonoBehaviour
{
	public UILabel NameLabel;
	public GameObject AcceptButton;
	public GameObject IgnoreButton;

	private int mUserId;

	void Start()
	{
		UIEventListener.Get(AcceptButton).onClick += OnButtonClick;
		UIEventListener.Get(IgnoreButton).onClick += OnButtonClick;
	}

	public void Init(OnlineFriend invitation)
	{
		mUserId = invitation.GetUserId();
		NameLabel.text = invitation.GetName();
	}

	private void OnButtonClick(GameObject go)
	{
		AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
		if (go == AcceptButton)
		{
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwFriendAcceptRequest(mUserId));
		}
		else
		{
			GameApp.GetInstance().GetWWWManager().SendRequest(new SwFriendIgnoreRequest(mUserId));
		}
	}
}
