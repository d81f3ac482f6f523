/*
 * Moves a pooled tracer along the begin-to-end direction at speed, doubled in VS mode, and
 * deactivates it once it is within one unit of endPos.
 */
using UnityEngine;

public class FireLineScript : MonoBehaviour {

    public Vector3 beginPos;
    public Vector3 endPos;
    public float speed;
    protected float startTime;
    protected float deltaTime;

	// Use this for initialization
	void Start () {
        startTime = Time.time;
        if (GameApp.GetInstance().GetGameMode().IsVSMode())
        {
            speed *= 2F;
        }
	}
	
	// Update is called once per frame
	void Update () {
        deltaTime += Time.deltaTime;
        // Motion is batched until 0.03 seconds accumulate; at speed 75, one batch moves 2.25
        // units.
        if (deltaTime < 0.03F)
        {
            return;
        }

        transform.Translate(speed * (endPos - beginPos).normalized * deltaTime, Space.World);

        //return to pool
        if ((transform.position - endPos).sqrMagnitude < 1)
        {
            gameObject.SetActive(false);
        }

        deltaTime = 0;
    }
}
