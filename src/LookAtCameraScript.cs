/*
 * Turns the object to face the main camera at most once every 0.02 s; if no camera was found, it
 * looks again on later ticks.
 */
using UnityEngine;

public class LookAtCameraScript : MonoBehaviour 
{
	protected Transform cameraTransform;
	protected float lastUpdateTime;
	void Start()
	{
		if(Camera.main != null)
			cameraTransform = Camera.main.transform;
	}
	
	void Update() 
	{
		if(Time.time - lastUpdateTime < 0.02f)
			return;
		lastUpdateTime = Time.time;
		
		if(cameraTransform == null)
		{
			if(Camera.main != null)
				cameraTransform = Camera.main.transform;
			return;
		}
		transform.LookAt(cameraTransform);
    }
}
