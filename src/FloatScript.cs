/*
 * Moves the object back and forth from its start point along TargetPosition's direction. Its speed
 * falls to zero at distance TargetPosition.magnitude, and the acceleration always points back
 * toward the start, so it swings between both ends. Whenever a frame step overshoots an end, it is
 * clamped there, stopped and held for StayTime before moving on.
 */
using UnityEngine;

public class FloatScript : MonoBehaviour {

    public Vector3 TargetPosition;
    public float StartSpeed;
    public float StayTime;

    private Vector3 mOriginalPosition;
    private float mMaxDistance;
    private Vector3 mDirection;
    private float mAcceleration;
    private float mSpeed;
    private float mMoveDistance;

    private bool mIsStay;
    private float mStartStayTime;

	// Use this for initialization
	void Start () 
    {
        mIsStay = false;
        mOriginalPosition = transform.position;
        mMaxDistance = TargetPosition.magnitude;
        // Constant deceleration that brings StartSpeed to zero exactly at mMaxDistance (v² = 2ad);
        // for example, speed 2 and distance 4 give -0.5.
        mAcceleration = -(StartSpeed * StartSpeed / (2 * mMaxDistance));
        mSpeed = StartSpeed;
        mMoveDistance = 0;

        mDirection = TargetPosition.normalized;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (mIsStay)
        {
            if (Time.time - mStartStayTime > StayTime)
            {
                mIsStay = false;
            }
        }
        else
        {
            mMoveDistance += mSpeed * Time.deltaTime;
            mSpeed += mAcceleration * Time.deltaTime;

            

            // Only an overshoot pauses the motion; an end reached without passing it turns back at
            // once.
            if (Mathf.Abs(mMoveDistance) > mMaxDistance)
            {
                mIsStay = true;
                mStartStayTime = Time.time;
                mMoveDistance = Mathf.Sign(mMoveDistance) * mMaxDistance;
                mSpeed = 0;
            }
            
            // A positive product means the acceleration points away from the start, so it is
            // flipped; past the origin on the negative side it therefore brakes toward
            // -mMaxDistance.
            if (mMoveDistance * mAcceleration > 0)
            {
                mAcceleration = -mAcceleration;
            }
            transform.position = mOriginalPosition + mDirection * mMoveDistance;
        }
	}
}
