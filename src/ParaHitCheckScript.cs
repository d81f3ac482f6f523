/*
 * Moves a thrown hit object along a gravity arc each frame and destroys it after 10 seconds. It is
 * also destroyed when it touches a floor or a bullet-blocking wall, spawning its effect and sound
 * at that point. Any other contact goes through HitCheck to apply damage. Reset must run at spawn,
 * because both the lifetime and the 0.2 s grace period count from mStartTime.
 */
using UnityEngine;

public class ParaHitCheckScript: BaseLaserScript
{
	[System.NonSerialized]
	public Vector3 Speed;
	[System.NonSerialized]
	public float Gravity;
	[System.NonSerialized]
	public string Vfx;
	[System.NonSerialized]
	public string VfxSound;
	[System.NonSerialized]
	public float VfxDuration;
	
	private float mStartTime;
	private HitCheck mHitCheck = new HitCheck();

    public void Reset()
    {
        mHitCheck.Clear();
        mStartTime = Time.time;
    }
	
	void Update() 
	{
		var mod_speed = Speed;
		Speed.y += Gravity * Time.deltaTime;
		// Averaging the speed before and after this frame's gravity step moves the object by the
		// midpoint velocity. For example, a y speed of 10 with gravity -20 over 0.1 s becomes 8,
		// so this frame moves at 9.
		mod_speed = (mod_speed+Speed) /2;
		transform.Translate(mod_speed * Time.deltaTime, Space.World);
		
		if(Time.time - mStartTime > 10)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(Time.time - mStartTime > .2f)   //0.2 seconds grace period. 
		{
			if(other.gameObject.layer == PhysicsLayer.FLOOR 
			    || other.gameObject.layer == PhysicsLayer.WALL_AGAINST_BULLET) 
			{
				Destroy(gameObject);
				if(Vfx != null)
				{
					Pool.sAllocate(Vfx, transform.position, VfxDuration);
				}
				if( VfxSound != null )
				{
					AudioManager.GetInstance().PlaySoundAt( VfxSound, null, transform.position );
				}
			}
			else
			{
				mHitCheck.OnHit(Attacker, other.gameObject, DamageType, Damage, PlayerDamageType, 0f);
			}
		}
	}
}
