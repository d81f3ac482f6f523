// Stands in for the Facebook SDK's FB class; nobody is signed in.
public static class FB
{
	public static string UserId
	{
		get { return ""; }
	}
}
