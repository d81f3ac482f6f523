/// <summary>
/// Kinds of friend source, with Invalid first as the default value.
/// </summary>
public enum FriendType
{
	Invalid,
	Tellaren,
	GameCenter,
	Facebook,
	Twitter
}
