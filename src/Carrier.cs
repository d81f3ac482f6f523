using UnityEngine;

// A vehicle its rider drives: it moves on its own character controller, and what hits it hits the whole vehicle.
public class Carrier : Vehicle
{
	public override void Init(GameObject gObject)
	{
		base.Init(gObject);
		cc = entityObject.GetComponent<CharacterController>();
		mHitObject = entityObject;
	}

	public override void GetOn()
	{
		base.GetOn();
		rider.mVehicleState = EPlayerVehicleState.CARRIER;
	}
}
