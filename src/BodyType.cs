public enum BodyType
{
	Head,
	Body,
	Arm,
	Foot,
	Bag,
	/// <summary>
	/// MaxNum equals the count of members before it, 5.
	/// </summary>
	MaxNum
}
