/// <summary>
/// Lets a type fill itself from a BytesBuffer through LoadData.
/// </summary>
public interface IRecordPart
{
	void LoadData(BytesBuffer bb);
}
