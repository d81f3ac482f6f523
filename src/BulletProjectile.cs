using System.Collections.Generic;
using UnityEngine;

// A projectile or area bullet: its explosion hits each enemy whose collider is within the radius, once.
public class BulletProjectile : BulletScript
{
	public void ExplosionDetect(DamageProperty damage, GameObject direct, bool penetrate, int criticalRate, HashSet<PenerateHitInfo> hits, Vector3 center, float radius, bool hitSelf, bool knock)
	{
		foreach (Collider collider in Physics.OverlapSphere(center, radius, (1 << PhysicsLayer.ENEMY) | (1 << PhysicsLayer.BOSS)))
		{
			Enemy enemy = GameApp.GetInstance().GetGameWorld().GetEnemyByID(Enemy.GetRootObjectByCollider(collider).name) as Enemy;
			PenerateHitInfo hit = new PenerateHitInfo();
			hit.unit = enemy;
			if (enemy != null && hits.Add(hit))
			{
				enemy.HitEnemy(mPlayer, damage);
			}
		}
	}
}
