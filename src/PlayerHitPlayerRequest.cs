/*
 * Serializes a hit on another player into a request body: the hit player's id, the attacker type,
 * weapon id, damage factor id and distance id, then a flag saying whether the attacker's id
 * follows. Only the DamageProperty constructor can raise that flag, and it does so when the player
 * hit is the local player.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;

/// <summary>
/// 
/// 客户端命中另外一个人的时候（发送指令）
/// Presentation:玩家PlayerId，武器Id，UnitType，DamageFactorId，PlayerHitPlayerDistanceId
/// Businesslogic:玩家播放受击动作
/// 
/// </summary>
public class PlayerHitPlayerRequest : Request{

	protected int onHitPlayerID;
	protected byte attackerType;
	protected byte weaponId;
	protected byte damageFactorId;
	protected byte playerHitPlayerDistanceId;

    private bool mSendAttacker;
    private int AttackerId;

	//新版
	public PlayerHitPlayerRequest(DamageProperty dp, int playerID, byte playerHitPlayerDistanceId=0)
	{
		requestID = RequestID.PLAYER_HIT_PLAYER;
		
		this.onHitPlayerID = playerID;
		this.attackerType = (byte)dp.mAttackerType;
		this.weaponId = (byte)dp.weaponid;
		this.damageFactorId = dp.damageFactor;
		this.playerHitPlayerDistanceId = playerHitPlayerDistanceId;

        LocalPlayer local = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();
        // When the local player is the one hit, the attacker unit is read as a Player and its
        // channel id is kept for sending.
        if (playerID == local.GetChannelID())
        {
            mSendAttacker = true;
            Player p = dp.attackerGameUnit as Player;
            AttackerId = p.GetChannelID();
        }
	}

	// old version
	public PlayerHitPlayerRequest(int playerID, AttackerType attackerType, byte weaponId, byte damageFact, byte playerHitPlayerDistanceId)
	{
		requestID = RequestID.PLAYER_HIT_PLAYER;
		
		this.onHitPlayerID = playerID;
		this.attackerType = (byte)attackerType;
		this.weaponId = weaponId;
		this.damageFactorId = damageFact;
		this.playerHitPlayerDistanceId = playerHitPlayerDistanceId;

	}
	
	public override BytesBuffer GetBody(){
		BytesBuffer body;
		if (mSendAttacker)
		{
		    // Capacity 13 is the 4-byte hit id, four id bytes, one flag byte and the 4-byte
		    // attacker id; without the attacker it is 9.
		    body = new BytesBuffer(4 + 1 + 1 + 1 + 1 + 1+4);
		}
		else
		{
            body = new BytesBuffer(4 + 1 + 1 + 1 + 1+1);
		}

		body.AddInt(onHitPlayerID);
		body.AddByte(attackerType);
		body.AddByte(weaponId);
		body.AddByte(damageFactorId);
		body.AddByte(playerHitPlayerDistanceId);
        body.AddBool(mSendAttacker);
        if(mSendAttacker)
            body.AddInt(AttackerId);

		return body;
	}

}
