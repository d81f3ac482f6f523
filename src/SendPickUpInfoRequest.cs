/*
 * pickUpPointInfo pairs two byte IDs with a 16-bit item ID. SendPickUpInfoRequest, with ID 151,
 * packs a player ID, a list of these entries and a queue of byte IDs into one body. The layout is
 * the 4-byte player ID, a count byte, 4 bytes per entry, then a count byte and one byte per queue
 * ID.
 */
using System;
using System.Collections.Generic;

public class pickUpPointInfo
{
    public byte idInOnline;
    public byte pickUpInfoId;
    public Int16 itemId;

    public pickUpPointInfo()
    {
    }

    public pickUpPointInfo( byte idInOnline, byte pickUpInfoId, Int16 itemId )
    {
        this.idInOnline = idInOnline;
        this.pickUpInfoId = pickUpInfoId;
        this.itemId = itemId;
    }
}

public class SendPickUpInfoRequest:Request
{
    protected Int32 newPlayerId;
    protected List<pickUpPointInfo> pickUpInfoList;
    protected byte listSize;

    protected List<byte> randomPickUpQueue;
    protected byte queueSize;

    public SendPickUpInfoRequest(List<pickUpPointInfo> pickUpInfoList, List<byte> randomPickUpQueue, Int32 newPlayerId)
    {
        requestID = 151;
        this.newPlayerId = newPlayerId;
        this.pickUpInfoList = pickUpInfoList;
        // The counts are cast to byte, so a list of 256 items is sent as count 0, although GetBody
        // still writes every element.
        listSize = (byte)pickUpInfoList.Count;

        this.randomPickUpQueue = randomPickUpQueue;
        queueSize = (byte)randomPickUpQueue.Count;
    }

    public override BytesBuffer GetBody()
    {
        /// int 4 bytes
        /// byte 1 byte
        /// byte 1 byte
        /// Int16 2 bytes
        /// byte 1 byte
        BytesBuffer body = new BytesBuffer( listSize * 4 + queueSize + 2 + 4 );
        // The capacity above counts 4 bytes per entry, one byte per queue ID, two count bytes and
        // the 4-byte player ID; for example, 3 entries and 2 IDs give 12 + 2 + 2 + 4 = 20.
        body.AddInt(newPlayerId);

        body.AddByte(listSize);
        foreach(pickUpPointInfo info in pickUpInfoList)
        {
            body.AddByte(info.idInOnline);
            body.AddByte(info.pickUpInfoId);
            body.AddShort(info.itemId);
        }

        body.AddByte(queueSize);
        foreach(byte id in randomPickUpQueue)
        {
            body.AddByte(id);
        }

        return body;
    }
}
