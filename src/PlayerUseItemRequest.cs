/*
 * Request telling the server an item was used: its body is the item ID as an int, then one byte, 1
 * for a copied skill and 0 otherwise.
 */
using UnityEngine;

public class PlayerUseItemRequest : Request
{
	protected int mItemID;
	protected bool isCopySkill;
	public PlayerUseItemRequest(int itemID, bool isCopy)
	{
		requestID = 117;//需要与C#那边对应
		mItemID = itemID;
		isCopySkill = isCopy;
	}
	
	public override BytesBuffer GetBody()
	{
		BytesBuffer buf = new BytesBuffer(5);
		buf.AddInt(this.mItemID);
		buf.AddByte(isCopySkill==true ? (byte)1:(byte)0);
		return buf;
	}
}
