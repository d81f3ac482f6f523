/*
 * Marker that first shows where a target lies on screen and then flies into the radar. While the
 * target is 40 degrees or more from the local player's facing, the marker is pinned to a screen
 * side and its timer keeps restarting. Once the target stays within 40 degrees for one second,
 * MoveToRadar tweens the marker onto the target's minimap sprite and destroys it when the tween
 * ends.
 */
using UnityEngine;

public class RadarTargetEffect : MonoBehaviour 
{
    public UISprite Icon;

	public Camera TargetCamera;

    protected Vector3 mTargetPositionInScene;
    protected Transform mTargetTransformOnRadar;
    protected string mKey = string.Empty;
    private bool mIsMoving = false;
    private float mStartTime;
    private float mStartMoveTime = 1f;

    public void Init(string key, Vector3 position)
    {
        mIsMoving = false;
        mKey = key;
        mTargetPositionInScene = position;
        mStartTime = Time.time;
        Update();
    }

    void Update()
    {
        if (!mIsMoving)
        {
            Vector3 windowP = Camera.main.WorldToViewportPoint(mTargetPositionInScene);
            windowP.x = Mathf.Clamp(windowP.x, 0, 1);
            windowP.y = Mathf.Clamp(windowP.y, 0, 1);
            // Fixed depth: the marker is placed two units in front of TargetCamera.
            windowP.z = 2;

            if (IsTimeToMove() == false)
            {
                // Restarting the timer here means the one-second delay counts only time spent
                // within 40 degrees.
                mStartTime = Time.time;
                // Vector3.Angle is unsigned, so left or right comes from the projected x; up to 70
                // degrees the vertical position follows the target.
                if (RelativeAngle() <= 70)//左右部分
                {
                    if (windowP.x >= 0.5f)
                    {
                        windowP.x = 1.0f;
                    }
                    else
                    {
                        windowP.x = 0.0f;
                    }

                    transform.position = TargetCamera.ViewportToWorldPoint(windowP);
                }
                else if (RelativeAngle() > 70 && RelativeAngle() <= 91.75f)
                {
                    if (windowP.x >= 0.5f)
                    {
                        windowP.x = 1f;
                    }
                    else
                    {
                        windowP.x = 0.0f;
                    }
                    windowP.y = 0.5f;
                    transform.position = TargetCamera.ViewportToWorldPoint(windowP);
                }
                else
                {
                    // Beyond 91.75 degrees the target is behind the player, and the marker goes to
                    // the side opposite the projected x.
                    if (windowP.x >= 0.5f)
                    {
                        windowP.x = 0.0f;
                    }
                    else
                    {
                        windowP.x = 1f;
                    }
                    windowP.y = 0.5f;
                    transform.position = TargetCamera.ViewportToWorldPoint(windowP);
                }
            }
            else
            {
                transform.position = TargetCamera.ViewportToWorldPoint(windowP);
            }

            if (Time.time - mStartTime >= mStartMoveTime)
            {
                MoveToRadar();
            }
        }        
    }

    public void MoveToRadar()
    {
        mIsMoving = true;

        mTargetTransformOnRadar = UIRadar.mInstance.m_UIMiniMap.GetSpriteWorldPosition(mKey); 

		// The tween runs one second in scaled game time and calls SelfDestroy by name when done,
		// so renaming that method breaks the cleanup.
		TweenTransform tweenTransform = TweenTransform.Begin(gameObject, 1f, mTargetTransformOnRadar);
		tweenTransform.ignoreTimeScale = false;
		tweenTransform.onFinished.Add(new EventDelegate(this, "SelfDestroy"));
    }

    private bool IsTimeToMove()
    {
        float angle = RelativeAngle();

        return angle < 40f;
    }

    private float RelativeAngle()
    {
        
        Transform playerTransform = GameApp.GetInstance().GetGameWorld().GetLocalPlayer().GetTransform();
        Vector3 forwardPlayer = playerTransform.forward;
        Vector3 palyerToTarget = mTargetPositionInScene - playerTransform.position;

        return Vector3.Angle(forwardPlayer, palyerToTarget);
    }

    public void SelfDestroy()
    {
        Destroy(gameObject);
    }
}
