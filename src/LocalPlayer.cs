using UnityEngine;

// The player of this device, steered by the keys: W/S/A/D move, the arrows turn, Space fires, 1-4 use the battle items, F raises the void's shield.
public class LocalPlayer : Player
{
	private const float TURN_SPEED = 90f;

	public bool StayInEnemiesArea { get; set; }

	// The guide arrow over the player, and the mission target it points at.
	public Transform InstructionObject { get; set; }

	public Transform InstructionTarget { get; set; }

	public override bool IsLocal()
	{
		return true;
	}

	public override int GetChannelID()
	{
		return Lobby.GetInstance().GetChannelID();
	}

	public override void Loop(float deltaTime)
	{
		mMoveDirection = new Vector3(Axis(KeyCode.D, KeyCode.A), 0f, Axis(KeyCode.W, KeyCode.S));
		entityTransform.Rotate(0f, Axis(KeyCode.RightArrow, KeyCode.LeftArrow) * TURN_SPEED * deltaTime, 0f);
		mFiring = Input.GetKey(KeyCode.Space);
		for (int slot = 0; slot < 4; slot++)
		{
			if (Input.GetKeyDown(KeyCode.Alpha1 + slot))
			{
				UseItem(slot);
			}
		}
		if (Input.GetKeyDown(KeyCode.F))
		{
			mSwVoid = mSwVoid ?? new SwVoidHeavy(this);
			mSwVoid.UseSkill();
		}
		base.Loop(deltaTime);
		if (InstructionObject != null && InstructionTarget != null)
		{
			InstructionObject.LookAt(InstructionTarget);
		}
	}

	public void SendRebirthRequest()
	{
		GameApp.GetInstance().GetNetworkManager().SendRequest(new PlayerRebirthRequest());
		Rebirth();
	}

	public void OnQuitOnline()
	{
		StopFire();
	}

	private static float Axis(KeyCode positive, KeyCode negative)
	{
		return (Input.GetKey(positive) ? 1f : 0f) - (Input.GetKey(negative) ? 1f : 0f);
	}
}
