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

	public virtual bool InPlayingState()
	{
		return true;
	}

	public virtual void OnHit(DamageProperty dp)
	{
	}
}
