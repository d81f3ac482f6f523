using UnityEngine;

public class GameUnit
{
	protected GameObject entityObject;
	protected Transform entityTransform;
	protected EGameUnitType mGameUnitType;
	public Rigidbody rigidbody;
	public Animation animation;
	public CharacterController cc;

	public string Name { get; set; }

	public float Speed { get; set; }

	public string CurrentAnimationName { get; set; }

	public EGameUnitType GameUnitType
	{
		get { return mGameUnitType; }
	}

	public void SetObject(GameObject gObject)
	{
		entityObject = gObject;
		entityTransform = gObject.transform;
	}

	public GameObject GetObject()
	{
		return entityObject;
	}

	public Transform GetTransform()
	{
		return entityTransform;
	}

	public Vector3 GetPosition()
	{
		return entityTransform.position;
	}

	// The current clip has reached its end, or its start when it plays backwards.
	public bool IsAnimationFinish()
	{
		AnimationState state = animation[CurrentAnimationName];
		return state.speed < 0f ? state.time <= 0f : state.time >= state.length;
	}

	public virtual bool InPlayingState()
	{
		return true;
	}

	public virtual void OnHit(DamageProperty dp)
	{
	}

	// A second animated copy of the body (a child named SecondAnimation) that plays the clips the body plays.
	public class SecondAnimation
	{
		private Animation mBody;
		private Animation mCopy;

		public void Init(GameUnit owner, GameObject clone)
		{
			mBody = owner.animation;
			mCopy = clone.GetComponent<Animation>();
		}

		public void Update()
		{
			foreach (AnimationState state in mBody)
			{
				if (state.enabled && !mCopy.IsPlaying(state.name))
				{
					mCopy[state.name].wrapMode = state.wrapMode;
					mCopy.CrossFade(state.name);
				}
			}
		}
	}
}
