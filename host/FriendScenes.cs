// The friends screen (FriendUI) as the Unity editor's prefab would hold it: tabs, pages, its own UI camera and the row templates with their buttons, named as the code names them, public fields wired.
using UnityEngine;
using static MainMenuScene;
using static OptionScenes;

public static class FriendScenes
{
	public static void RegisterPrefabs()
	{
		// The root is registered under FRIEND_UI only on the last line, after every child has been
		// created and every field set.
		GameObject root = UnityStandIn.CreatePrefab("FriendUI");
		FriendUI ui = root.AddComponent<FriendUI>();

		GameObject camera = Child(root, "FriendUICamera");
		camera.AddComponent<Camera>();
		// The Camera and the UICamera sit on the same child, and FriendUI keeps the UICamera.
		ui.FriendUICamera = camera.AddComponent<UICamera>();

		// Each tab is an OptionScenes.Button object, so it has a Label child with the given text,
		// plus a UIWidgetSet on the button object itself.
		ui.ListButton = Tab(root, "ListButton", "Friends");
		ui.SearchButton = Tab(root, "SearchButton", "Search");
		ui.InvitationButton = Tab(root, "InvitationButton", "Invitations");
		// The count object hangs under the Invitations tab, reached through its UIWidgetSet's
		// gameObject, and the count label sits one level below it.
		ui.InvitationCountObj = Child(ui.InvitationButton.gameObject, "InvitationCountObj");
		ui.InvitationCount = Child(ui.InvitationCountObj, "InvitationCount").AddComponent<UILabel>();
		ui.CloseButton = Button(root, "CloseButton", "Close");

		ui.ListPage = Child(root, "ListPage");
		ui.FriendList = Child(ui.ListPage, "FriendList").AddComponent<UIGrid>();
		// FriendTemplate and InvitationTemplate come from CreatePrefab and are not children of the
		// root, so they are not part of the FriendUI hierarchy.
		ui.FriendTemplate = FriendTemplate();

		ui.SearchPage = Child(root, "SearchPage");
		ui.SearchName = Child(ui.SearchPage, "SearchName").AddComponent<UIInput>();
		ui.SearchFriendButton = Button(ui.SearchPage, "SearchFriendButton", "Search");

		ui.InvitationPage = Child(root, "InvitationPage");
		ui.InvitationList = Child(ui.InvitationPage, "InvitationList").AddComponent<UIGrid>();
		ui.InvitationTemplate = InvitationTemplate();
		UnityStandIn.RegisterPrefab(InterMissionScript.FRIEND_UI, root);
	}

	private static GameObject FriendTemplate()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("FriendTemplate");
		FriendContent content = prefab.AddComponent<FriendContent>();
		content.NameLabel = Child(prefab, "NameLabel").AddComponent<UILabel>();
		content.RemainCountLabel = Child(prefab, "RemainCountLabel").AddComponent<UILabel>();
		content.Highlight = Child(prefab, "Highlight");
		// The highlight starts inactive, so HostActions.ShowObject skips it until it is activated.
		content.Highlight.SetActive(false);
		content.RemoveButton = Button(prefab, "RemoveButton", "Remove");
		return prefab;
	}

	private static GameObject InvitationTemplate()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("InvitationTemplate");
		FriendInvitationContent content = prefab.AddComponent<FriendInvitationContent>();
		content.NameLabel = Child(prefab, "NameLabel").AddComponent<UILabel>();
		content.AcceptButton = Button(prefab, "AcceptButton", "Accept");
		content.IgnoreButton = Button(prefab, "IgnoreButton", "Ignore");
		return prefab;
	}

	private static UIWidgetSet Tab(GameObject parent, string name, string text)
	{
		// The label text is set by Button, and the returned UIWidgetSet lives on the button
		// object, not on its Label child.
		return Button(parent, name, text).AddComponent<UIWidgetSet>();
	}
}
