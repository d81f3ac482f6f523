using UnityEngine;

public class DamageProperty
{
	public GameUnit attackerGameUnit;
	public AttackerType mAttackerType;
	public int damage;
	public PlayerDamageType damageType;
	public bool criticalAttack;
	public bool isLocal;
	public WeaponType wType;
	public GunId weaponid;
	public byte damageFactor;
	public float buff;
	public Vector3 hitForce;
	public Vector3 hitpoint;
	public VehicleWeapon vehicleWeapon;

	/// <summary>
	/// The damage type defaults to NORMAL. Every other field keeps its default (0, false, null)
	/// until the caller sets it.
	/// </summary>
	public DamageProperty(GameUnit attacker, int damage) : this(attacker, damage, PlayerDamageType.NORMAL)
	{
	}

	public DamageProperty(GameUnit attacker, int damage, PlayerDamageType damageType)
	{
		attackerGameUnit = attacker;
		this.damage = damage;
		this.damageType = damageType;
	}
}
