/// <summary>
/// Kinds of aiming a unit can use; LOOK_AT is the only member.
/// </summary>
public enum EAimType
{
	LOOK_AT
}
