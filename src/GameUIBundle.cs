using System.Collections.Generic;

// The values a UI page is opened with, by key.
public class GameUIBundle : Dictionary<string, object>
{
	public object Get(string key)
	{
		object value;
		TryGetValue(key, out value);
		return value;
	}
}
