using UnityEngine;

// One row of the invitation list: the inviting player's name.
public class FriendInvitationContent : MonoBehaviour
{
	public UILabel NameLabel;

	public void Init(OnlineFriend invitation)
	{
		NameLabel.text = invitation.GetName();
	}
}
