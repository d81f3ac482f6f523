/// <summary>
/// HUD kinds; None is first and so is the default value 0.
/// </summary>
public enum HUDType
{
	None,
	Battle,
	VSKOHBattle,
	VSDominationBattle,
	VSTDMBattle,
	VSCTFBattle,
	VSFFABattle,
	VSMutant
}
