/// <summary>
/// The network type decides every test: anything other than Single counts as multiplayer, so Coop
/// and VS both do.
/// </summary>
public class GameMode
{
	public NetworkType TypeOfNetwork { get; set; }

	public Mode ModePlay { get; set; }

	public bool IsSingle()
	{
		return TypeOfNetwork == NetworkType.Single;
	}

	public bool IsMultiPlayer()
	{
		return TypeOfNetwork != NetworkType.Single;
	}

	public bool IsCoopMode()
	{
		return TypeOfNetwork == NetworkType.Coop;
	}

	public bool IsVSMode()
	{
		return TypeOfNetwork == NetworkType.VS;
	}
}
