/// <summary>
/// A social player's data; the class declares no members.
/// </summary>
public class SocialPlayerData
{
}
