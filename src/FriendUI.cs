/*
 * Runs the friends panel, which has three tabs: the friend list, a name search and pending
 * invitations. Awake wires every button to OnButtonClick, which tells senders apart by their
 * GameObject and calls ChangePage or sends a search request. ChangePage hides the old page and
 * shows the new one, rebuilding list or invitation rows from UserState. Request classes such as
 * SwFriendAcceptRequest and SwFriendRemoveRequest reach the open panel through the static
 * mInstance and call RefreshPage after changing UserState. That call updates the invitation badge
 * and rebuilds the current page.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendUI : MonoBehaviour, UIMsgListener
{

    public enum FriendUIPageType
    {
        FriendList,
        FriendSearch,
        FriendInvitation,
        TypeCount,
    }

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so callers that check it for null only refresh the
    /// panel while it exists.
    /// </summary>
    public static FriendUI mInstance;

    public UIWidgetSet ListButton;
    public UIWidgetSet SearchButton;
    public UIWidgetSet InvitationButton;
    public GameObject CloseButton;

    public GameObject ListPage;
    public GameObject SearchPage;
	public GameObject InvitationPage;
	
	public UICamera FriendUICamera;

    /// <summary>
    /// Starting at TypeCount keeps the first ChangePage call from hitting its same-page early
    /// return, and its first switch then hides nothing.
    /// </summary>
    private FriendUIPageType mCurrentPage = FriendUIPageType.TypeCount;

    //List Page词条列表
    public UIGrid FriendList;
    public GameObject FriendTemplate;
    /// <summary>
    /// Rows now shown in the list grid; InitFriendList destroys and rebuilds them, and
    /// OnButtonClick searches them to match a clicked row.
    /// </summary>
    private List<FriendContent> mFriendContents = new List<FriendContent>();
    //Search Page搜索词条
    public UIInput SearchName;
    public GameObject SearchFriendButton;
    //Invitation Page邀请词条列表
    public UIGrid InvitationList;
    public GameObject InvitationTemplate;
    private List<FriendInvitationContent> mInvitationContents = new List<FriendInvitationContent>();

    public GameObject InvitationCountObj;
    public UILabel InvitationCount;

	private UserState mUserState;
	/// <summary>
	/// At most one row is highlighted at a time; this holds that row, or null when nothing is
	/// selected.
	/// </summary>
	private FriendContent mSelectFriend;
	/// <summary>
	/// Passed to each FriendContent.Init when rows are built, so it must be set before the list is
	/// rebuilt to affect the rows.
	/// </summary>
	private bool mIsForOfflineSummon = false;
	//notify
	private bool mOpenFromLobbyNotify = false;

    void Awake()
    {
        mInstance = this;

        // All five buttons share one handler, which compares the sender against each button in
        // turn.
        UIEventListener.Get(ListButton.gameObject).onClick += OnButtonClick;
        UIEventListener.Get(SearchButton.gameObject).onClick += OnButtonClick;
        UIEventListener.Get(InvitationButton.gameObject).onClick += OnButtonClick;
        UIEventListener.Get(CloseButton).onClick += OnButtonClick;
        UIEventListener.Get(SearchFriendButton).onClick += OnButtonClick;

		mIsForOfflineSummon = false;

        // When the shared camera exists it is switched off and this panel's camera drawn one depth
        // above it; OnDestroy switches it back on.
        if (InterMissionScript.GetInstance() != null)
        {
            InterMissionScript.GetInstance().ShareUICamera.enabled = false;
            FriendUICamera.camera.depth = InterMissionScript.GetInstance().ShareUICamera.camera.depth + 1;	
        }
    }

    void OnDestroy()
    {
		if(InterMissionScript.GetInstance() != null)
		{
			InterMissionScript.GetInstance().ShareUICamera.enabled = true;
        }
        mInstance = null;

    }

    void Start()
    {
        mUserState = GameApp.GetInstance().GetUserState();
        // Every tab starts dimmed and every page hidden, so ChangePage only has to brighten and
        // show the chosen one.
        ListButton.SetAlpha(0.5f);
        SearchButton.SetAlpha(0.5f);
        InvitationButton.SetAlpha(0.5f);

        ListPage.SetActive(false);
        SearchPage.SetActive(false);
        InvitationPage.SetActive(false);

        // ChangePage already builds the list; RefreshPage also sets the invitation badge, and
        // rebuilds the list a second time.
        ChangePage(FriendUIPageType.FriendList);
        RefreshPage();
    }
    
    /// <summary>
    /// Makes the remain dictionary match the friend dictionary. Example: friend 7 has max 3 and
    /// remain 1; with the reset flag set, remain becomes 3, otherwise it stays 1. A friend 9 with
    /// no entry gets its max, and an entry for user 5 who is no longer a friend is removed. A
    /// remain above the max is never lowered.
    /// </summary>
    private void CheckFriendRemainCount()
    {
        //turn every friend max count to remain dictionary and count >
        Dictionary<int, OnlineFriend> friendDic = mUserState.GetFriendDictionary();
        Dictionary<int, int> remainDic = mUserState.GetFriendRemainDictionary();
        bool isResetTime = mUserState.GetNeedResetFriendTime();

        foreach (OnlineFriend friend in friendDic.Values)
        {
            if (remainDic.ContainsKey(friend.GetUserId()))
            {
                if (isResetTime && friend.GetMaxCount() > remainDic[friend.GetUserId()])
                {
                    remainDic[friend.GetUserId()] = friend.GetMaxCount();
                }
            }
            else
            {
                remainDic.Add(friend.GetUserId(), friend.GetMaxCount());
            }
        }

        // Clearing the flag after one pass means the top-up to max happens once per reset.
        if (isResetTime)
        {
            mUserState.SetNeedResetFriendTime(false);
        }

        //remove not friend content
        List<int> removeList = new List<int>();
        foreach (int userId in remainDic.Keys)
        {
            if (!friendDic.ContainsKey(userId))
            {
                removeList.Add(userId);
            }
        }
        foreach (int userId in removeList)
        {
            remainDic.Remove(userId);
        }
    }    

	public void SetForOfflineSummon()
	{
		mIsForOfflineSummon = true;
		// In offline-summon mode only the list tab stays visible.
		SearchButton.gameObject.SetActive(false);
		InvitationButton.gameObject.SetActive(false);
	}

	private void OnButtonClick(GameObject go)
	{
        if (go == ListButton.gameObject)
        {
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
            ChangePage(FriendUIPageType.FriendList);
        }
        else if (go == SearchButton.gameObject)
        {
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
            ChangePage(FriendUIPageType.FriendSearch);
        }
        else if (go == InvitationButton.gameObject)
        {
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
            ChangePage(FriendUIPageType.FriendInvitation);
        }
        else if (go == CloseButton)
        {
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_CANCEL);
            Destroy(gameObject);
        }
        else if (go == SearchFriendButton)
        {
            // With an empty search field the click does nothing: no sound and no request.
            if (SearchName.value != string.Empty)
            {
                AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
                SwFriendSearchRequest request = new SwFriendSearchRequest(SearchName.value);
                GameApp.GetInstance().GetWWWManager().SendRequest(request);

                // OnMsgButtonClick closes this OK-only box when OK is pressed.
                UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_23"), UIMsg.UIMsgType.OkOnly);
            }
        }
		else
		{
			// Any other sender is matched against the friend rows. Clicking the selected row
			// clears the selection, and clicking another row moves the highlight to it.
			foreach(FriendContent friendcont in mFriendContents)
			{
				if (go == friendcont.gameObject)
				{
					AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
					if (friendcont == mSelectFriend)
					{
						mSelectFriend.SetHighlight(false);
						mSelectFriend = null;
					}
					else
					{
                        if (mSelectFriend != null)
                        {
                            mSelectFriend.SetHighlight(false);
                        }
						mSelectFriend = friendcont;
						mSelectFriend.SetHighlight(true);
					}
					break;
				}
			}
		}
    }
	
	
	//MsgBox Button Callback
	public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
	{
		// Only the OK button closes the box; other buttons are ignored.
		if(buttonId == UIMsg.UIMsgButton.Ok)
		{
			UIMsgBox.instance.CloseMessage();
		}
	}    

    public void ChangePage(FriendUIPageType page)
    {
        // Reselecting the current tab returns at once, so its rows are not rebuilt.
        if (mCurrentPage == page)
        {
            return;
        }

        switch(mCurrentPage)
        {
            case FriendUIPageType.FriendList:
                ListPage.SetActive(false);
                ListButton.SetAlpha(0.5f);
                // Leaving the list clears the selection reference so that no row stays selected
                // across tab switches.
                mSelectFriend = null;
                break;
            case FriendUIPageType.FriendSearch:
                SearchPage.SetActive(false);
                SearchButton.SetAlpha(0.5f);
                break;
            case FriendUIPageType.FriendInvitation:
                InvitationPage.SetActive(false);
                InvitationButton.SetAlpha(0.5f);
                break;
        }

        switch(page)
        {
            case FriendUIPageType.FriendList:
                ListPage.SetActive(true);
                ListButton.SetAlpha(1);
                // The list and invitation pages rebuild on every entry, while the search page
                // keeps whatever text it had.
                InitFriendList();
                break;
            case FriendUIPageType.FriendSearch:
                SearchPage.SetActive(true);
                SearchButton.SetAlpha(1);
                break;
            case FriendUIPageType.FriendInvitation:
                InvitationPage.SetActive(true);
                InvitationButton.SetAlpha(1);
                InitInvitation();
                break;
        }

        mCurrentPage = page;
    }

    public void RefreshPage()
    {
        List<OnlineFriend> requestList = mUserState.GetRequestList();
        // The badge shows the number of pending requests and is hidden when there are none.
        if (requestList.Count > 0)
        {
            InvitationCountObj.SetActive(true);
            InvitationCount.text = requestList.Count.ToString();
        }
        else
        {
            InvitationCountObj.SetActive(false);
        }
        switch (mCurrentPage)
        {
            case FriendUIPageType.FriendList:
                InitFriendList();
                break;
            case FriendUIPageType.FriendSearch:
                // A refresh while on the search page clears the typed name.
                SearchName.value = string.Empty;
                break;
            case FriendUIPageType.FriendInvitation:
                InitInvitation();
                break;
        }
    }

    public void InitFriendList()
    {
        // DestroyImmediate removes the old rows from the grid's children before Reposition lays
        // out the new rows later in this call.
        foreach (FriendContent content in mFriendContents)
        {
            DestroyImmediate(content.gameObject);
        }
        mFriendContents.Clear();

        // This must run before the loop, because remainDic[pair.Key] throws KeyNotFoundException
        // for a friend with no entry, and this call adds an entry for every friend.
        CheckFriendRemainCount();

        Dictionary<int, OnlineFriend> friendDic = mUserState.GetFriendDictionary();
        Dictionary<int, int> remainDic = mUserState.GetFriendRemainDictionary();

        foreach(KeyValuePair<int, OnlineFriend> pair in friendDic)
        {
            GameObject go = GameObject.Instantiate(FriendTemplate) as GameObject;
            // Each row is put under the grid with its local transform reset, so the template's own
            // position, rotation and scale do not carry over.
            go.transform.parent = FriendList.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            // Rows register with the shared handler so that clicking them drives the selection
            // logic in OnButtonClick.
            UIEventListener.Get(go.gameObject).onClick += OnButtonClick;
            FriendContent content = go.GetComponent<FriendContent>();
            content.Init(pair.Value, mIsForOfflineSummon, remainDic[pair.Key]);
            mFriendContents.Add(content);
            
        }
        FriendList.Reposition();
    }

    public void InitInvitation()
    {
        foreach (FriendInvitationContent content in mInvitationContents)
        {
            DestroyImmediate(content.gameObject);
        }
        mInvitationContents.Clear();
        // Invitation rows get no click handler here; each one is built only from its request
        // entry.
        List<OnlineFriend> invitationList = mUserState.GetRequestList();

        foreach (OnlineFriend invitation in invitationList)
        {
		    GameObject go = GameObject.Instantiate(InvitationTemplate) as GameObject;
		    go.transform.parent = InvitationList.transform;
		    go.transform.localPosition = Vector3.zero;
		    go.transform.localRotation = Quaternion.identity;
		    go.transform.localScale = Vector3.one;
			
			FriendInvitationContent content = go.GetComponent<FriendInvitationContent>();
			content.Init(invitation);
            mInvitationContents.Add(content);
        }
        InvitationList.Reposition();
    }

    //notify
    public void SetOpenFromNotify()
    {
        // This only sets a flag, and Update switches pages on a later frame. Unity runs Start
        // before the first Update, so Start's switch to the list page cannot override the
        // invitation page.
        mOpenFromLobbyNotify = true;
    }

    void Update()
    {
        // The flag is one-shot; clearing it first stops the switch from repeating every frame.
        if (mOpenFromLobbyNotify)
        {
            mOpenFromLobbyNotify = false;
            ChangePage(FriendUIPageType.FriendInvitation);
        }
    }
}
