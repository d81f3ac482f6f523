using UnityEngine;

public class EnemyChangeTargetRequest : Request
{
	protected int enemyID;
	protected int targetID;
	protected Vector3 position;

	public EnemyChangeTargetRequest(int enemyID, int targetID, Vector3 position)
	{
		requestID = RequestID.ENEMY_CHANGE_TARGET;
		this.enemyID = enemyID;
		this.targetID = targetID;
		this.position = position;
	}

	// The enemy's id, its new target's channel id and the enemy's position in tenths: 14 bytes.
	public override BytesBuffer GetBody()
	{
		BytesBuffer body = new BytesBuffer(14);
		body.AddInt(enemyID);
		body.AddInt(targetID);
		body.AddShort((short)(position.x * 10f));
		body.AddShort((short)(position.y * 10f));
		body.AddShort((short)(position.z * 10f));
		return body;
	}
}
