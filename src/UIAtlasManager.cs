using UnityEngine;

public static class UIAtlasManager
{
	public static Material Mat_InGame;
	public static Material Mat_OutOfGame;

	public static void UpdateMatOutOfGame()
	{
		// Nothing is drawn, so there is no atlas to give the out-of-game material.
	}
}
