/// <summary>
/// Reads an int result code and, only on success, a short count followed by that many shorts.
/// </summary>
public class SwVoidGetRewardResponseData : SwVoidBaseResponseData
{
	
    public int result;
    public short[] materialTypeArray;
	public override void ReadData(BytesBuffer bb) {
        result = bb.ReadInt();
		if(result == SwErrorCode.SUCCESS){
	        short length = bb.ReadShort();
	        materialTypeArray = new short[length];
	        for(short i = 0; i<length; i++){
	            materialTypeArray[i] = bb.ReadShort();
	        }
		}
    }
}
