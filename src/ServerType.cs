/// <summary>
/// An enum with no named values; only a cast can produce one.
/// </summary>
public enum ServerType
{
}
