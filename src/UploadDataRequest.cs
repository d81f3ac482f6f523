/*
 * Sends the whole user save. The constructor serializes the user through UserStateFile at once, so
 * later changes are not in this request. The body is the register flag, then that text.
 */
using System.IO;

public class UploadDataRequest : Request
{
	protected bool isRegist;
	protected string saveData;

	public UploadDataRequest(UserState user, bool isRegist)
	{
		requestID = RequestID.UPLOAD_DATA;
		this.isRegist = isRegist;
		StringWriter writer = new StringWriter();
		UserStateFile.Write(user, writer);
		saveData = writer.ToString();
	}

	public override BytesBuffer GetBody()
	{
		BytesBuffer bb = new BytesBuffer();
		bb.AddBool(isRegist);
		bb.AddString(saveData);
		return bb;
	}
}
