/*
 * Room time-sync request whose body is the single byte passed to the constructor.
 */
using UnityEngine;

public class RoomTimeSynchronizeRequest : Request
{
    private byte mId;

    public RoomTimeSynchronizeRequest(byte id)
    {
        requestID = RequestID.ROOM_TIME_SYNC;
        mId = id;
    }

    public override BytesBuffer GetBody()
    {
	    BytesBuffer bytesBuffer = new BytesBuffer(1);
        bytesBuffer.AddByte(mId);
	
	    return bytesBuffer;
    }
}
