/// <summary>
/// Scene kinds passed to GameWorld.LoadLevel along with the scene name.
/// </summary>
public enum ELevelType
{
	MENU,
	STAGE
}
