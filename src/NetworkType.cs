/// <summary>
/// Network play kinds; the member order fixes each one's integer value.
/// </summary>
public enum NetworkType
{
	Single,
	Coop,
	VS
}
