using UnityEngine;

// The HUD's crosshair: its sprite shows what the player fires.
public class UIAim : MonoBehaviour
{
	public void ChangeWeapon(string spriteName)
	{
		GetComponent<UISprite>().spriteName = spriteName;
	}
}
