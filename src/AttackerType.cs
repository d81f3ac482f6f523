public enum AttackerType
{
	PLAYER
}
