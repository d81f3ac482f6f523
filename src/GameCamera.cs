/*
 * The world sets a target transform and calls Loop after each frame's updates. The camera sits at
 * OFFSET in the target's local space, 2.5 up and 5 behind, so it turns with the target, and it
 * looks at a point 1.5 above the target.
 */
using UnityEngine;

// Keeps the main camera behind and above its target.
public class GameCamera
{
	private static readonly Vector3 OFFSET = new Vector3(0f, 2.5f, -5f);

	public Light DirectionalLight;
	private Transform mTarget;

	public void ChangeTarget(Transform target)
	{
		mTarget = target;
	}

	public void Loop()
	{
		if (mTarget != null && Camera.main != null)
		{
			Camera.main.transform.position = mTarget.TransformPoint(OFFSET);
			Camera.main.transform.LookAt(mTarget.position + Vector3.up * 1.5f);
		}
	}

	public void ChangeDirectionalLightColor(Color color)
	{
		if (DirectionalLight != null)
		{
			DirectionalLight.color = color;
		}
	}
}
