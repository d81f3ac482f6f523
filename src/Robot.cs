using System.Collections.Generic;

// A mission robot: a defender, or a protected NPC that walks its path as a protected item does, waiting NPCIdleDuration at each point.
public class Robot : ProtectedItem
{
	public const string PREFAB_FOLDER = "Robot/";

	private ERobotType mRobotType;
	private float mWeaponDamageScale = 1f;
	public float AttackIdleDuration;
	public float AttackDuration;

	public bool StayInEnemiesArea { get; set; }

	public List<float> NPCIdleDuration
	{
		get { return WaitTimes; }
		set { WaitTimes = value; }
	}

	public Robot(ERobotType type)
	{
		mRobotType = type;
		PrefabName = PREFAB_FOLDER + type;
	}

	public ERobotType GetRobotType()
	{
		return mRobotType;
	}

	public void SetWeaponDamage(float scale)
	{
		mWeaponDamageScale = scale;
	}
}
