using System.Collections.Generic;
using UnityEngine;

// A projectile's hits: it hurts the local player it touches once until cleared (each client hurts only its own player).
public class HitCheck
{
	private HashSet<GameObject> mHit = new HashSet<GameObject>();

	public void Clear()
	{
		mHit.Clear();
	}

	public void OnHit(GameUnit attacker, GameObject target, byte damageType, int damage, PlayerDamageType playerDamageType, float knock)
	{
		Player player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();
		if (target == player.GetObject() && mHit.Add(target))
		{
			player.OnHit(new DamageProperty(attacker, damage, playerDamageType));
		}
	}
}
