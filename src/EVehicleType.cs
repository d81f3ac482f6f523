public enum EVehicleType
{
	LONG_SWORD
}
