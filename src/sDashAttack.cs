/// <summary>
/// Carries no data: an empty struct with no members.
/// </summary>
public struct sDashAttack
{
}
