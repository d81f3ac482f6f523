/*
 * Makes an object pulse by growing its uniform scale up to maxScale, then shrinking it to
 * minScale, at scaleSpeed units per second.
 */
using UnityEngine;

public class BallTrembleScript : MonoBehaviour 
{
	protected bool increasing;
	public float minScale = 1000F;
	public float maxScale = 4000F;
	public float scaleSpeed = 0.1F;
	// Use this for initialization
	void Start () 
	{
		increasing = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(increasing)
		{
			Vector3 scale = transform.localScale;
			// Only x is checked; all axes change together, and a bound can be overshot by one
			// frame's step.
			if(scale.x < maxScale)
			{
				transform.localScale += Vector3.one * Time.deltaTime * scaleSpeed;
			}
			else
			{
				increasing = false;
			}
		}
		else
		{
			Vector3 scale = transform.localScale;
			if(scale.x > minScale)
			{
				transform.localScale -= Vector3.one * Time.deltaTime * scaleSpeed;
			}
			else
			{
				increasing = true;
			}
		}
	}
}
