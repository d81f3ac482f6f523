/// <summary>
/// Request carrying ID 158 and an empty, zero-length body.
/// </summary>
public class ChangeToBossSceneRequest : Request
{

	public ChangeToBossSceneRequest()
	{
		requestID = 158;
	}
	public override BytesBuffer GetBody()
	{
		return new BytesBuffer(0);
	}
}
