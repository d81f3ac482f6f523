// The battle panel of a HUD, loaded for HUDType.Battle.
public class BattleSubHUD
{
}
