/*
 * Keeps the object facing the main camera and sets its local position Radius units along the
 * direction from its starting world position to the camera. It recomputes at most once every 0.02
 * seconds.
 */
using UnityEngine;

public class FaceToPlayerScript : MonoBehaviour
{
    protected Transform cameraTransform;

    protected float lastUpdateTime;

    public float Radius;
    protected Vector3 Position = new Vector3();

    // Use this for initialization
    void Start()
    {
        if (Camera.main != null)
        {
			cameraTransform = Camera.main.transform;
		}

		Position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - lastUpdateTime < 0.02f)
        {
            return;
        }
        lastUpdateTime = Time.time;

        transform.LookAt(cameraTransform);
        transform.localPosition = (cameraTransform.position - Position).normalized * Radius;
    }
}
