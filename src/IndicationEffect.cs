/*
 * Screen marker that tracks a world point two units above a given position. Each frame it projects
 * that point through the main camera, clamps it to the viewport and places itself there through
 * TargetCamera, bobbing slightly and shrinking with distance from the local player.
 */
using UnityEngine;

public class IndicationEffect : MonoBehaviour 
{
    public string mKey = string.Empty;

    public Camera TargetCamera;

    protected Vector3 mTargetPositionInScene;

    private float startTime;

    public void Init(string key, Vector3 position)
    {
        mKey = key;
        mTargetPositionInScene = position + new Vector3(0, 2, 0);
        startTime = Time.time;
        Update();
    }

    void Update()
    {
        float dis = Vector3.Distance(GameApp.GetInstance().GetGameWorld().GetLocalPlayer().GetPosition(), mTargetPositionInScene);

        Vector3 windowP = Camera.main.WorldToViewportPoint(mTargetPositionInScene);

        windowP.x = Mathf.Clamp(windowP.x, 0, 1);
        windowP.y = Mathf.Clamp(windowP.y, 0, 1);
        windowP.z = Mathf.Clamp(windowP.z, 0, 1);

        transform.position = TargetCamera.ViewportToWorldPoint(windowP);
        transform.Translate(0, Mathf.Sin((Time.time - startTime) * 3) / 50, 0, transform);

        // Beyond one unit the scale is 8 divided by distance, e.g. 16 units gives 0.5.
        if (dis > 1)
        {
            transform.localScale = Vector3.one / dis * 8;
        }
        else
        {
            transform.localScale = Vector3.one;
        }
    }

    public void SelfDestroy()
    {
        Destroy(gameObject);
    }
}
