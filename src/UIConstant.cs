public static class UIConstant
{
	// Icon prefixes by BodyType; the weapons' prefix is at BodyType.MaxNum.
	public static readonly string[] EQUIPS_ICON_STRING_PREFIX = { "head_", "body_", "arm_", "foot_", "bag_", "weapons_" };
	public const string CURRENCY_COLOR_NOT_ENOUGH_PREFIX = "[ff0000]";
	public const string CURRENCY_COLOR_MITHRIL_PREFIX = "[00ffff]";
}
