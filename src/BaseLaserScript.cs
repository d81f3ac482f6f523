/*
 * Carries the damage an attack object deals and lets its trigger be resized. The NonSerialized
 * fields are never saved with the object, so code must fill them, for example through
 * SetDamageInfo, before any hit reads them.
 */
using UnityEngine;

public class BaseLaserScript : MonoBehaviour
{
	[System.NonSerialized]
	public int Damage;
	[System.NonSerialized]
	public byte DamageType; 
	[System.NonSerialized]
    public PlayerDamageType PlayerDamageType;
	[System.NonSerialized]
	public GameUnit Attacker;
	[System.NonSerialized]
    public float KnockSpeed;
	
	public void SetDamageInfo(BossParameter param, int type)
	{
		DamageType = (byte)type;
		Damage = param.GetDamage(type);
		PlayerDamageType = param.DAMAGE_TYPES[type];
	}
	
	public void SetRadius(float radius)
	{
		if(collider != null)
		{
			// A box collider gets only its x and y set to the radius, so its z depth is kept. A
			// sphere gets the radius directly. Any other collider type is left unchanged.
			BoxCollider bc = collider as BoxCollider;
			if(bc != null)
			{
				var size = bc.size;
				size.x = radius;
				size.y = radius;
				bc.size = size;

            }
			
			SphereCollider sc = collider as SphereCollider;
			if(sc != null)
			{
				sc.radius = radius;
			}

        }
    }
}
