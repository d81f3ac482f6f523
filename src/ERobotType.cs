/// <summary>
/// Robot kinds passed to GameWorld.CreateRobot: DEFENDER or PROTECTED_NPC.
/// </summary>
public enum ERobotType
{
	DEFENDER,
	PROTECTED_NPC
}
