using UnityEngine;

// On the main camera: where the reticle is, in screen pixels from the top left; the middle of the screen.
public class ThirdPersonStandardCameraScript : MonoBehaviour
{
	public Vector2 ReticlePosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
}
