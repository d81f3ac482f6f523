using UnityEngine;

/// <summary>
/// Stops a legacy particle emitter once life seconds have passed since Start; particles already
/// emitted are left alone.
/// </summary>
public class AutoStopEmitScript : MonoBehaviour {

    protected float createdTime;
    public float life = 2.0f;

	// Use this for initialization 
	void Start () {
        createdTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.time - createdTime > life)
        {
            // Objects without a legacy emitter are skipped.
            if (particleEmitter != null)
            {
                particleEmitter.emit = false;
            }
        }
	}
}
