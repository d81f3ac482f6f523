// Stands in for NGUI's TweenTransform: tweens an object's position, rotation and scale towards another transform's.
using UnityEngine;

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	bool mHasStart = false;
	Vector3 mPos;
	Quaternion mRot;
	Vector3 mScale;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (to != null)
		{
			if (!mHasStart)
			{
				mHasStart = true;
				mPos = transform.position;
				mRot = transform.rotation;
				mScale = transform.localScale;
			}
			if (from != null)
			{
				transform.position = from.position * (1f - factor) + to.position * factor;
				transform.localScale = from.localScale * (1f - factor) + to.localScale * factor;
				transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
			}
			else
			{
				transform.position = mPos * (1f - factor) + to.position * factor;
				transform.localScale = mScale * (1f - factor) + to.localScale * factor;
				transform.rotation = Quaternion.Slerp(mRot, to.rotation, factor);
			}
		}
	}

	public static TweenTransform Begin(GameObject go, float duration, Transform to)
	{
		TweenTransform comp = UITweener.Begin<TweenTransform>(go, duration);
		comp.from = null;
		comp.to = to;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
