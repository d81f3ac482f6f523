// Spending analytics of the profile.
public class AnalysisManager
{
	public MithrilInfo mithrilInfo = new MithrilInfo();
}
