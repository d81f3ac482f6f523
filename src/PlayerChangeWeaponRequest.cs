/// <summary>
/// Request with ID 111 whose body is just the bagIndex byte given to the constructor.
/// </summary>
public class PlayerChangeWeaponRequest : Request
{

	protected byte bagIndex;

	public PlayerChangeWeaponRequest(byte bagIndex)
		: base()
	{
		requestID = 111;
		this.bagIndex = bagIndex;
	}
	
	public override BytesBuffer GetBody()
	{

		BytesBuffer body = new BytesBuffer(1);
		
		body.AddByte(bagIndex);

		return body;

	}
}
