public enum ELevelType
{
	MENU
}
