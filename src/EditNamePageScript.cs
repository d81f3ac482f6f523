/*
 * Drives a rename panel: it shows the current lobby user name, takes a new name, and on Confirm
 * opens a dialog to pay 100 mithril for the rename. Name checks and renames go out as login-server
 * requests. Their ProcessLogic calls back through the static mInstance into
 * Register_CheckNickNameResult, or into OnButtonClick to close the panel. mCanSubmit gates
 * Confirm: a pending or rejected check clears it, and a successful check, a click on the input
 * field, or re-enabling the panel sets it again. Dialog buttons come back through
 * OnMsgButtonClick, told apart by the message type given to ShowMessage.
 */
using UnityEngine;

public class EditNamePageScript : MonoBehaviour ,UIMsgListener
{
    public GameObject ConfirmBtn;
    public GameObject CancelBtn;
    public UIInput Input_RegisterNickName;
    public UILabel Register_NickNameResult;
    public UILabel Nickname_Description;
    public UILabel OldNameLabel;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; request classes null-check it, so a reply that
    /// arrives after the panel is gone is not delivered here.
    /// </summary>
    public static EditNamePageScript mInstance;
	
	/// <summary>
	/// Starts true, so Confirm works even if no name check has been run.
	/// </summary>
	private bool mCanSubmit = true;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        mInstance = null;
    }

    void Start()
    {
        // All three controls share one handler, which tells them apart by comparing the clicked
        // GameObject.
        UIEventListener.Get(ConfirmBtn).onClick += OnButtonClick;
        UIEventListener.Get(CancelBtn).onClick += OnButtonClick;
        UIEventListener.Get(Input_RegisterNickName.gameObject).onClick += OnButtonClick;
    }

	void OnEnable ()
	{
		// Reset on every enable so that a rejection from an earlier opening does not keep Confirm
		// blocked.
		mCanSubmit = true;
	
        OldNameLabel.text = Lobby.GetInstance().GetUserName();

        Register_NickNameResult.text = string.Empty;
        Nickname_Description.color = Color.white;
        Input_RegisterNickName.value = string.Empty;
    }

    void Update()
    {

    }

    public void OnButtonClick(GameObject go)
    {
        if (go == CancelBtn)
        {
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_CANCEL);
            // Restores the local player info view before hiding the panel; a successful rename
            // also closes the panel through this branch.
            PlayerInfoUI.mLocalInstance.AvatarFrame.SetActive(true);
            PlayerInfoUI.mLocalInstance.ShowModels();
            gameObject.SetActive(false);
        }
        else if (go == Input_RegisterNickName.gameObject)
        {
            // Clicking the input clears the last check result and re-allows Confirm, so a player
            // can retry after a rejected name.
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
            Register_NickNameResult.text = string.Empty;
            Nickname_Description.color = Color.white;
            mCanSubmit = true;
        }
        else if (go == ConfirmBtn)
        {
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			// While mCanSubmit is false, Confirm only plays the sound.
			if(mCanSubmit)
			{
	            // 100 is the rename price, and the same amount is deducted in
	            // SwAccountRenameRequest on success. With 100 or more, e.g. 150, a
	            // BUY_MITHRIL_CONFIRM dialog asks to pay; with fewer, e.g. 60, a CONFIRM dialog
	            // offers the store.
	            if (GameApp.GetInstance().GetUserState().GetMithril() >= 100)
	            {
	                 UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_SPHINT_4", 100), (byte)UIMsg.UIMsgBoxFlag.ConfirmAndCancelThenClose, (byte)UIMsgBox.MESSAGE_TYPE.BUY_MITHRIL_CONFIRM);
	            }
	            else
	            {
	                UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_IAP_TIPS_2"), (byte)UIMsg.UIMsgBoxFlag.ConfirmAndCancelThenClose, (byte)UIMsgBox.MESSAGE_TYPE.CONFIRM);
	            }
            }
        }
    }

    public void Register_CheckNickName()
    {
        // An empty name fails locally without a request. Otherwise Confirm stays blocked until a
        // SUCCESS result arrives.
        if (Input_RegisterNickName.value.Length > 0)
        {
            SwAccountNameCheckRequest checkRequest = new SwAccountNameCheckRequest(Input_RegisterNickName.value);
            GameApp.GetInstance().GetWWWManager().SendRequest(checkRequest);

            Register_NickNameResult.text = LocalizationManager.GetInstance().GetString("LOC_MESSEGE_14");
            Register_NickNameResult.color = Color.white;
            Nickname_Description.color = Color.white;
			mCanSubmit = false;
        }
        else
        {
            Register_NickNameResult.text = LocalizationManager.GetInstance().GetString("LOC_MESSEGE_15");
            Register_NickNameResult.color = Color.red;
            Nickname_Description.color = Color.red;
			mCanSubmit = false;
        }
    }

    /// <summary>
    /// Rename and account variants of each error are handled alike. Any code not listed leaves the
    /// labels and mCanSubmit unchanged.
    /// </summary>
    public void Register_CheckNickNameResult(int code)
    {
        if (code == SwErrorCode.SUCCESS)
        {
            Register_NickNameResult.text = LocalizationManager.GetInstance().GetString("LOC_MESSEGE_16");
            Register_NickNameResult.color = Color.green;
            Nickname_Description.color = Color.green;
			mCanSubmit = true;
        }
        else if (code == SwErrorCode.RENAME_NAME_EXIST ||
            code == SwErrorCode.ACCOUNT_NAME_EXIST)
        {
            Register_NickNameResult.text = LocalizationManager.GetInstance().GetString("LOC_MESSEGE_17");
            Register_NickNameResult.color = Color.red;
            Nickname_Description.color = Color.white;
			mCanSubmit = false;
        }
        else if (code == SwErrorCode.RENAME_NAME_INVALID ||
            code == SwErrorCode.ACCOUNT_NAME_INVALID)
        {
            Register_NickNameResult.text = LocalizationManager.GetInstance().GetString("LOC_MESSEGE_15");
            Register_NickNameResult.color = Color.red;
            Nickname_Description.color = Color.red;
			mCanSubmit = false;
        }
    }

    public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
    {
        if (whichMsg.EventId == (byte)UIMsgBox.MESSAGE_TYPE.BUY_MITHRIL_CONFIRM)
        {
            if (buttonId == UIMsg.UIMsgButton.Yes)
            {
                // The name is read when Yes is pressed, so any edit made while the dialog was open
                // is what gets sent.
                string name = Input_RegisterNickName.value;
                SwAccountRenameRequest request = new SwAccountRenameRequest(name);
                // The outcome arrives later in SwAccountRenameRequest.ProcessLogic, which updates
                // the user state and closes this panel.
                GameApp.GetInstance().GetWWWManager().SendRequest(request);
				UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_12"), (byte)UIMsgBox.MESSAGE_TYPE.HINT);
                UIMsgBox.instance.CloseMessage();
            }
            else
            {
                UIMsgBox.instance.CloseMessage();
            }
        }
        else if (whichMsg.EventId == (byte)UIMsgBox.MESSAGE_TYPE.CONFIRM)
        {
            if (buttonId == UIMsg.UIMsgButton.Yes)
            {
                UIMsgBox.instance.CloseMessage();
                // Yes on the not-enough-mithril dialog opens the store on its mithril page.
                IapScript.mInstance.OpenPage(IapScript.IapType.Mithril);
            }
            else
            {
                UIMsgBox.instance.CloseMessage();
            }
        }
    }
}
