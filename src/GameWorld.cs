using UnityEngine;

public class GameWorld
{
	private GameCamera mCamera;

	public GameCamera GetCamera()
	{
		return mCamera;
	}

	public static void LoadLevel(string sceneName, ELevelType levelType)
	{
		Application.LoadLevel(sceneName);
	}

	public static T GetComponent<T>(GameObject obj) where T : Component
	{
		T component = obj.GetComponent<T>();
		if (component == null)
		{
			component = obj.AddComponent<T>();
		}
		return component;
	}
}
