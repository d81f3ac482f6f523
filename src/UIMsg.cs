public class UIMsg
{
	// The flag byte of UIMsgBox.ShowMessage says which buttons the box shows; every click closes the box
	// unless the listener has shown another one. 2 is the two-button box (callers also pass the literal 2).
	public enum UIMsgBoxFlag
	{
		ConfirmThenClose = 1,
		ConfirmAndCancelThenClose = 2,
		Cancel = 3
	}

	// A box has a positive and a negative button; callers name the positive one OK, Ok, Yes or UI_MSGBUTTON_YES.
	public enum UIMsgButton
	{
		OK = 1,
		Ok = OK,
		Yes = OK,
		UI_MSGBUTTON_YES = OK,
		Cancel = 2
	}

	public enum UIMsgType
	{
		WAITING = 0,
		OK = (int)UIMsgBoxFlag.ConfirmThenClose,
		OkOnly = OK,
		YES_NO = (int)UIMsgBoxFlag.ConfirmAndCancelThenClose
	}

	public enum UIMsgID
	{
		MithrilBox = 63
	}

	private UIMsgListener mListener;
	private string mText;
	private byte mFlag;
	private int mEventId;

	public UIMsg(UIMsgListener listener, string text, byte flag, byte eventId)
	{
		mListener = listener;
		mText = text;
		mFlag = flag;
		mEventId = eventId;
	}

	public UIMsgListener Listener
	{
		get { return mListener; }
	}

	public string Text
	{
		get { return mText; }
	}

	public byte Flag
	{
		get { return mFlag; }
	}

	public int EventId
	{
		get { return mEventId; }
	}
}
