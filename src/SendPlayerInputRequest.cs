/*
 * Builds the player-input network request: it carries the fire and moving flags under the
 * player-input event ID and writes them as two booleans, fire first.
 */
using UnityEngine;
using FinalSpeedSchema;

public class SendPlayerInputRequest : Request {
    //射击
    protected bool m_Fire = false;
    //是否在移动
    protected bool m_IsMoving = false;
    public SendPlayerInputRequest(bool fire,bool isMoving) : base(){
        requestID = (int)ENetworkEvent.PLAYER_INPUT_REQUEST;
        this.m_Fire = fire;
        this.m_IsMoving = isMoving;
    }
    

    public override BytesBuffer GetBody(){
        BytesBuffer body = new BytesBuffer(2);
        body.AddBool(m_Fire);
        body.AddBool(m_IsMoving);
        return body;
    }
}
