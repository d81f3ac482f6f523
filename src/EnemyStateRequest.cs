using UnityEngine;

public class EnemyStateRequest : Request
{
	protected int enemyID;
	protected string state;
	protected Vector3 position;
	protected int targetUserID;

	public EnemyStateRequest(int enemyID, string state, Vector3 position, int targetUserID)
	{
		requestID = RequestID.ENEMY_STATE;
		this.enemyID = enemyID;
		this.state = state;
		this.position = position;
		this.targetUserID = targetUserID;
	}

	// The enemy's id, the state's name, its position in tenths and its target's user id.
	public override BytesBuffer GetBody()
	{
		BytesBuffer body = new BytesBuffer();
		body.AddInt(enemyID);
		body.AddString(state);
		body.AddShort((short)(position.x * 10f));
		body.AddShort((short)(position.y * 10f));
		body.AddShort((short)(position.z * 10f));
		body.AddInt(targetUserID);
		return body;
	}
}
