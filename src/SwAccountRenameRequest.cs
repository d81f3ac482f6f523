/*
 * Renames the signed-in account on the login server and signs the request with a hash of the
 * online user id. On SUCCESS, ProcessLogic stores the name the server returned, deducts 100
 * mithril, adds 100 to the tracked rename cost and saves. It then updates the lobby name and, when
 * online, informs the friend service and the game server, and closes the rename panel through its
 * Cancel path. On failure it shows an error dialog and passes the code to the panel's result
 * handler.
 */
using UnityEngine;
using System.Text;

public class SwAccountRenameRequest : SwLoginRequest
{
    protected string mSendName;
    protected string mReceiveName;

    public SwAccountRenameRequest(string name)
    {
        mSendName = name;
    }

    protected override string GetUrl()
    {
        mSign = Hash(GameApp.GetInstance().GetUserState().GetOnlineUserId().ToString());

        StringBuilder url = new StringBuilder();
        // userId is sent as plain digits, unlike the Base64-encoded nickname.
        url.Append("http://").Append(LOGIN_SERVER_ADDRESS)
            .Append("/Sw2/SwAccountRename?userId=").Append(GameApp.GetInstance().GetUserState().GetOnlineUserId().ToString())
            .Append("&nickname=").Append(ToBase64String(mSendName))
            .Append("&test=").Append(mSign);

        return url.ToString();
    }

    protected override void ReadData(BytesBuffer bb)
    {
        mReceiveErrorCode = bb.ReadInt();
        if (mReceiveErrorCode == SwErrorCode.SUCCESS)
        {
            // Read only on success; otherwise mReceiveName stays null.
            mReceiveName = bb.ReadStringShortLength();
        }
    }

    public override void ProcessLogic()
    {
        if (mReceiveErrorCode == SwErrorCode.SUCCESS)
        {
            UserState state = GameApp.GetInstance().GetUserState();
            // The stored name is the one the server returned, not mSendName.
            state.SetOnlineNickname(mReceiveName);
            state.BuyWithMithril(100);
            state.AnalysisManager.mithrilInfo.RenameCost += 100;
            GameApp.GetInstance().Save();

            Lobby.GetInstance().SetUserName(mReceiveName);

            // When offline, the friend-service and game-server updates are skipped, but the local
            // rename and mithril charge still apply.
            if (GameApp.GetInstance().IsConnectedToInternet())
            {
                SwFriendRenameRequest friendRenameRequest = new SwFriendRenameRequest();
                GameApp.GetInstance().GetWWWManager().SendRequest(friendRenameRequest);

                PlayerRenameRequest playerRenameRequest = new PlayerRenameRequest(mReceiveName);
                GameApp.GetInstance().GetNetworkManager().SendRequest(playerRenameRequest);
            }
			if(EditNamePageScript.mInstance != null)
			{
                UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_SPHINT12"));
                EditNamePageScript.mInstance.Register_CheckNickNameResult(mReceiveErrorCode);
                // Reuses the Cancel branch: it plays the cancel sound, restores the player info
                // view and deactivates the panel.
                EditNamePageScript.mInstance.OnButtonClick(EditNamePageScript.mInstance.CancelBtn);
			}
			
            if (PlayerInfoUI.mLocalInstance != null)
            {
                // Reads the name back from Lobby, which was set above, so the label shows the new
                // name.
                PlayerInfoUI.mLocalInstance.PlayerName.text = Lobby.GetInstance().GetUserName();
            }
        }
        else
        {
            UIMsgBox.instance.ShowErrorCodeMessage(mReceiveErrorCode);
            if (EditNamePageScript.mInstance != null)
            {
                EditNamePageScript.mInstance.Register_CheckNickNameResult(mReceiveErrorCode);
            }
        }
    }
}
