using UnityEngine;

// Places the bosses of a co-op fight: each attacks from its group distance off the local player, on its own side.
public class BossCoop
{
	public Vector3 GetAttackPosition(EnemyBoss boss)
	{
		Vector3 player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer().GetPosition();
		return player + (boss.GetPosition() - player).normalized * boss.GroupAttackDistance;
	}

	// A hit breaks the dash: the boss's destination follows its target again.
	public void OnGotHitInDash(EnemyBoss boss)
	{
		boss.NeedUpdateTargetPosition = true;
	}
}
