/*
 * Builds the network request that reports a position and yaw. Each coordinate and the Y angle are
 * stored as a short in tenths of a unit. A timestamp comes from the network clock or from the
 * caller, and SetTimeOffset can shift it before GetBody writes four shorts and one int, 12 bytes
 * in all.
 */
using UnityEngine;
using FinalSpeedSchema;

public class SendTransformStateRequest : Request {
    protected short x;
    protected short y;
    protected short z;
    protected short angleY;
    protected int timeStamp;

    public SendTransformStateRequest(Vector3 pos, Vector3 elurAngles) : base() {
        requestID = (int)ENetworkEvent.POSITION_STATE_REQUEST;
        // Example: x = 12.34 is stored as 123, because the cast drops the fraction; only values
        // within about ±3276.7 fit in a short.
        x = (short)(pos.x * 10f);
        y = (short)(pos.y * 10f);
        z = (short)(pos.z * 10f);
        angleY = (short)(elurAngles.y * 10f);
        timeStamp = TimeManager.GetInstance().NetworkTime;
    }

    public SendTransformStateRequest(Vector3 pos, Vector3 elurAngles, int time) : base() {
        requestID = (int)ENetworkEvent.POSITION_STATE_REQUEST;
        x = (short)(pos.x * 10f);
        y = (short)(pos.y * 10f);
        z = (short)(pos.z * 10f);
        angleY = (short)(elurAngles.y * 10f);
        timeStamp = time;
    }

    public void SetTimeOffset(int timeOffset) {
        timeStamp += timeOffset;
    }

    public override BytesBuffer GetBody(){
        BytesBuffer body = new BytesBuffer(12);
        body.AddShort(x);
        body.AddShort(y);
        body.AddShort(z);
        body.AddShort(angleY);
        body.AddInt(timeStamp);
        return body;
    }
}
