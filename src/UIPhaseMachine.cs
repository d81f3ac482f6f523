/// <summary>
/// UI phase ids; the only one is the online menu controller phase.
/// </summary>
public class UIPhaseMachine
{
	public enum UIPhaseID
	{
		UI_PHASE_ONLINEMENUCONTROLER
	}
}
