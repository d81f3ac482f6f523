using System.Collections.Generic;
using UnityEngine;

// A hit-scan bullet: each ray hits the first enemy, other player, floor or wall within range; a hit on another player goes to the game server.
public class BulletRay : BulletScript
{
	public const int HIT_LAYERS = (1 << PhysicsLayer.ENEMY) | (1 << PhysicsLayer.BOSS) | (1 << PhysicsLayer.FLOOR) | (1 << PhysicsLayer.WALL_AGAINST_BULLET) | (1 << PhysicsLayer.REMOTE_PLAYER);

	public void ShootDetect(DamageProperty damage, List<Ray> rays, int criticalRate, ObjectPool shootMarkPool, float range, float spread, float damageScale, bool penetrate)
	{
		foreach (Ray ray in rays)
		{
			RaycastHit hit;
			if (!Physics.Raycast(ray, out hit, range, HIT_LAYERS))
			{
				continue;
			}
			if (shootMarkPool != null)
			{
				shootMarkPool.CreateObject(hit.point, hit.normal, Quaternion.identity);
			}
			GameObject root = Enemy.GetRootObjectByCollider(hit.collider);
			Enemy enemy = GameApp.GetInstance().GetGameWorld().GetEnemyByID(root.name) as Enemy;
			RemotePlayer remote = GameApp.GetInstance().GetGameWorld().GetPlayerByObject(root) as RemotePlayer;
			if (enemy != null)
			{
				enemy.HitEnemy(mPlayer, damage);
			}
			else if (remote != null && !remote.IsInAnyShields(damage))
			{
				mPlayer.HitTargetShowCrossHit(false);
				GameApp.GetInstance().GetNetworkManager().SendRequest(new PlayerHitPlayerRequest(damage, remote.GetChannelID()));
			}
		}
	}
}
