/*
 * Builds a game-server request tagged PLAYER_RENAME whose body carries only the new player name as
 * a string.
 */
using UnityEngine;

public class PlayerRenameRequest : Request
{
    protected string mPlayerName;

    public PlayerRenameRequest(string playerName)
    {
        requestID = RequestID.PLAYER_RENAME;
        mPlayerName = playerName;
    }

    public override BytesBuffer GetBody()
    {
        BytesBuffer bb = new BytesBuffer();
        bb.AddString(mPlayerName);
        return bb;
    }
}
