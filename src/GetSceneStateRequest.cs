/*
 * Request with the GET_SCENE_STATE ID and an empty body; constructing it logs its name.
 */
using UnityEngine;

public class GetSceneStateRequest : Request 
{
	public GetSceneStateRequest()
	{
		requestID = RequestID.GET_SCENE_STATE;
		Debug.Log("GetSceneStateRequest");
	}

	public override BytesBuffer GetBody ()
	{
		return new BytesBuffer(0);
	}
}
