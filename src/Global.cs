/// <summary>
/// Game-wide constants and switches, read statically. ENABLE_IAP is the only one that is not const
/// or readonly, so it can change at run time.
/// </summary>
public static class Global
{
	public const float MAX_LOGIN_WAITING_TIME = 20f;
	public static bool ENABLE_IAP = true;
	public const int WEAPON_UPGRADE_PUSH_MITHRIL_EXCHANGE_RATE = 100;
	public static readonly float[] WEAPON_UPGRADE_PUSH_OFF = { 0.5f, 0.4f, 0.3f };
	// The prestige each perk slot needs.
	public static readonly int[] PERK_SLOT_PRESTIGE = { 0, 0, 0, 0, 1 };
}
