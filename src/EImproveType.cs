/// <summary>
/// Improvement kinds; the one member is Apply_Shadow_POM.
/// </summary>
public enum EImproveType
{
	Apply_Shadow_POM
}
