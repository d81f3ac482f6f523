using UnityEngine;

public class AutoDestroyScript : MonoBehaviour
{
	public float life;

	private float mStartTime;

	void Start()
	{
		mStartTime = Time.time;
	}

	void Update()
	{
		// Life counts from Start, and a life of 0 destroys the object on the first Update.
		if (Time.time - mStartTime >= life)
		{
			Destroy(gameObject);
		}
	}
}
