using UnityEngine;

// Smooths a remote player between the poses the server sends; SetTransform starts it again from where the player stands.
public class RemotePlayerInterpolation
{
	public Vector3 Position;
	public Quaternion Rotation;

	public void SetTransform(Transform transform)
	{
		Position = transform.position;
		Rotation = transform.rotation;
	}
}
