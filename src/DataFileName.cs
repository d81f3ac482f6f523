public static class DataFileName
{
	public const string EQUIPMENT = "Equipment";
}
