/*
 * Builds a request whose body is the four-byte player ID passed to the constructor.
 */
using UnityEngine;

public class GetTheFlagScoreRequest : Request
{
    protected int playerID;

    public GetTheFlagScoreRequest(int playerID)
    {
        requestID = 136;
        this.playerID = playerID;
    }

    public override BytesBuffer GetBody()
    {
        BytesBuffer body = new BytesBuffer(4);
        body.AddInt(playerID);

        return body;
    }
}
