public enum MissionType
{
	NONE
}
