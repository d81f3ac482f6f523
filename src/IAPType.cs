/// <summary>
/// An enum with no members; only casts or default values produce one.
/// </summary>
public enum IAPType
{
}
