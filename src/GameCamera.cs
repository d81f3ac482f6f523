using UnityEngine;

public class GameCamera
{
	public Light DirectionalLight;

	public void ChangeDirectionalLightColor(Color color)
	{
		if (DirectionalLight != null)
		{
			DirectionalLight.color = color;
		}
	}
}
