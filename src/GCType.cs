public enum GCType
{
	/// <summary>
	/// GC_Unknow is -1, so it sits below GC_None at 0.
	/// </summary>
	GC_Unknow = -1,
	GC_None = 0
}
