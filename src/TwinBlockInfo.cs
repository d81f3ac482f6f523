/*
 * Groups the left, right and middle TwinBlockScript references in one holder.
 */
using UnityEngine;

public class TwinBlockInfo
{
	public TwinBlockScript left;
	public TwinBlockScript right;
	public TwinBlockScript middle;
}
