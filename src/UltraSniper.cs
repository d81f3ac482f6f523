/*
 * Sniper variant with an explosion. ExplodeAt spawns a pooled effect and plays the boom sound at a
 * point. Only for the local player does it also build a damage record and run an area hit check
 * there.
 */
using System.Collections.Generic;
using UnityEngine;

public class UltraSniper : Sniper
{
	const float EXPLODE_RADIUS = 4.0f;
	const float EXPLODE_DAMAGE_SCALE = 3.0f;

	public override WeaponType GetWeaponType ()
	{
		return WeaponType.UltraSniper;
	}

	public override void Init( Player player )
	{
		base.Init(player);
        ExplodeSoundName = AudioName.GUN_03_RPG_BOOM;
	}

	public void ExplodeAt( Vector3 pos )
	{
        gameWorld.GetEffectPool(EffectPoolType.W9_EXPLOSION).CreateObject(pos, Vector3.zero, Quaternion.identity);
        AudioManager.GetInstance().PlaySoundAt(ExplodeSoundName, pos);
        
		if ( player.IsLocal() )
        {
			// Explosion damage is three times weapon damage, truncated to int; e.g. 45 gives 135.
			DamageProperty dp = new DamageProperty(player, (int)(damage * EXPLODE_DAMAGE_SCALE));
            dp.criticalAttack = false;
            if (player.IsLocal())
                dp.isLocal = true;
            else
                dp.isLocal = false;
			dp.wType = WeaponType.UltraSniper_Exp;
            dp.damageType = PlayerDamageType.EXPLOSION;
            dp.damageFactor = 1;
            dp.buff += player.GetSkills().GetSkill(SkillsType.ALL_DAMAGE);
            dp.weaponid = gunID;
            if(damageType != PlayerDamageType.NONE)
            {
                // Offsets damageType onto the skill enum: value 1 maps to NORMAL_DAMAGE, value 2
                // to the entry after it, and so on.
                var skillType = (SkillsType)((int)damageType - 1 + (int)SkillsType.NORMAL_DAMAGE);
                dp.buff += player.GetSkills().GetSkill(skillType);
            }
			
			// The created projectile is used here just for its ExplosionDetect call over
			// EXPLODE_RADIUS.
			var bullet = BulletScript.CreateBullet(BulletType.Projectile, player) as BulletProjectile;
			if(bullet != null)
			{
                bullet.ExplosionDetect(dp, null, false, 100, new HashSet<PenerateHitInfo>(), pos, EXPLODE_RADIUS, false, false);
			}
		}
	}
}
