/// <summary>
/// StageScenes names the child objects under the player with these names.
/// </summary>
public static class BoneName
{
	public const string Weapon = "Weapon";
	public const string GunFire = "GunFire";
}
