// Mithril spent, by what it was spent on.
public class MithrilInfo
{
	public int RenameCost;
}
