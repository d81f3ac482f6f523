/// <summary>
/// Base of a game-server request: an id from RequestID, plus the body that GetBody builds.
/// </summary>
public abstract class Request
{
	public int requestID;

	protected Request()
	{
	}

	public abstract BytesBuffer GetBody();
}
