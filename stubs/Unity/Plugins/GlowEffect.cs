// Stands in for the Standard Assets GlowEffect image effect on a camera (nothing is drawn; it holds its settings).
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
	public float glowIntensity = 1.5f;
	public int blurIterations = 3;
	public float blurSpread = 0.7f;
	public Color glowTint = new Color(1f, 1f, 1f, 0f);
}
