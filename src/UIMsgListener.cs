/// <summary>
/// Receives a message box click: the message that was clicked and which button.
/// </summary>
public interface UIMsgListener
{
	void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId);
}
