/*
 * Shows one modal message at a time. ShowMessage stores the listener, text, flag and event id,
 * sets the label, switches on the buttons the flag asks for and shows the box. Every other Show
 * method only picks localized text, a flag and an event id. Awake finds the three children by
 * name, keeps the box alive across scene loads and starts it hidden, so a message needs
 * ShowMessage to appear.
 */
using UnityEngine;

// The MsgUI prefab: this component on the root, with the children "Label" (UILabel), "OKButton" and
// "CancelButton".
public class UIMsgBox : MonoBehaviour
{
	// Used as box flags (HINT, NO_MATCH) and as box ids; RETURN_LOGIN_PAGE is the version-mismatch id 16.
	public enum MESSAGE_TYPE
	{
		NO_MATCH = (int)UIMsg.UIMsgBoxFlag.ConfirmThenClose,
		HINT = (int)UIMsg.UIMsgBoxFlag.Cancel,
		BUY_MITHRIL_CONFIRM = 4,
		CONFIRM = 5,
		RETURN_LOGIN_PAGE = (int)MsgBoxType.DOWNLOAD_APP
	}

	public static UIMsgBox instance;

	private UILabel mLabel;
	private GameObject mOKButton;
	private GameObject mCancelButton;
	private UIMsg mMsg;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		mLabel = transform.Find("Label").GetComponent<UILabel>();
		mOKButton = transform.Find("OKButton").gameObject;
		mCancelButton = transform.Find("CancelButton").gameObject;
		UIEventListener.Get(mOKButton).onClick += OnButtonClick;
		UIEventListener.Get(mCancelButton).onClick += OnButtonClick;
		gameObject.SetActive(false);
	}

	public void ShowMessage(UIMsgListener listener, string text, byte flag, byte eventId)
	{
		mMsg = new UIMsg(listener, text, flag, eventId);
		mLabel.text = text;
		// Flag 1 shows OK only, 2 shows both buttons and 3 shows Cancel only; any other value
		// shows neither.
		mOKButton.SetActive(flag == (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose || flag == (byte)UIMsg.UIMsgBoxFlag.ConfirmAndCancelThenClose);
		mCancelButton.SetActive(flag == (byte)UIMsg.UIMsgBoxFlag.ConfirmAndCancelThenClose || flag == (byte)UIMsg.UIMsgBoxFlag.Cancel);
		gameObject.SetActive(true);
		Debug.Log("[MsgBox] " + text);
	}

	public void ShowMessage(UIMsgListener listener, string text, byte flag)
	{
		ShowMessage(listener, text, flag, 0);
	}

	public void ShowMessage(UIMsgListener listener, string text, UIMsg.UIMsgType type)
	{
		// UIMsgType reuses the flag numbers: OK gives flag 1 and YES_NO gives flag 2, while
		// WAITING gives 0, which shows no button.
		ShowMessage(listener, text, (byte)type, 0);
	}

	public void ShowMessage(UIMsgListener listener, string text, UIMsg.UIMsgType type, byte eventId)
	{
		ShowMessage(listener, text, (byte)type, eventId);
	}

	public void ShowConfirmMessage(string text)
	{
		ShowMessage(null, text, (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, 0);
	}

	public void ShowExitGameMessage(UIMsgListener listener)
	{
		ShowMessage(listener, LocalizationManager.GetInstance().GetString("LOC_EXIT_GAME"), (byte)UIMsg.UIMsgBoxFlag.ConfirmAndCancelThenClose, (byte)UIMsgEventID.EID_EXIT_GAME);
	}

	public void ShowOptionUnabledMessage(UIMsgListener listener)
	{
		ShowMessage(listener, LocalizationManager.GetInstance().GetString("LOC_OPTION_UNABLED"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, 0);
	}

	public void ShowMithrilNotEnoughMessage(UIMsgListener listener)
	{
		ShowMessage(listener, LocalizationManager.GetInstance().GetString("LOC_IAP_TIPS_2"), (byte)UIMsg.UIMsgBoxFlag.ConfirmAndCancelThenClose, (byte)UIMsg.UIMsgID.MithrilBox);
	}

	public void ShowErrorCodeMessage(int code)
	{
		ShowErrorCodeMessage(null, code, 0);
	}

	public void ShowErrorCodeMessage(UIMsgListener listener, int code, byte eventId)
	{
		// For example, code 102 looks up LOC_ERROR_CODE_102, shown with the OK button only.
		ShowMessage(listener, LocalizationManager.GetInstance().GetString("LOC_ERROR_CODE_" + code), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, eventId);
	}

	public void CloseMessage()
	{
		mMsg = null;
		gameObject.SetActive(false);
	}

	public bool IsMessageShow()
	{
		return mMsg != null;
	}

	private void OnButtonClick(GameObject button)
	{
		// The message is captured before the listener runs because the listener may call
		// ShowMessage and replace mMsg. The reference check below then closes only the box that
		// was clicked and leaves a new one open.
		UIMsg msg = mMsg;
		if (msg.Listener != null)
		{
			// Any button other than OK reports Cancel.
			msg.Listener.OnMsgButtonClick(msg, button == mOKButton ? UIMsg.UIMsgButton.OK : UIMsg.UIMsgButton.Cancel);
		}
		if (mMsg == msg)
		{
			CloseMessage();
		}
	}
}
