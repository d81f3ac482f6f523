/*
 * Melee vehicle weapon. Each attack that passes the cooldown gathers every enemy and remote player
 * into a reused list, then damages those in a playing state within mDamageRadius of the player.
 * Enemies are hit locally, while remote players not covered by a shield are hit through a network
 * request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ATVMiniSaw : VehicleWeapon
{
    System.Collections.Generic.List<GameUnit> mTargetList = new List<GameUnit>();

    public override void Init(Player player, float baseDamage, float damageRatio, float damageRadius, float attackFrequency, PlayerDamageType damageType, float bulletSpeed)
    {
        base.Init(player, baseDamage, damageRatio, damageRadius, attackFrequency, damageType, bulletSpeed);
        mWeaponType = EVehicleWeaponType.ATV_MINI_SAW;
    }

    public override void Attack()
    {
        if(CoolDown())
        {
            mLastAttackTime = Time.time;

            // The list is reused across attacks, so it is emptied first; otherwise units from
            // earlier calls would be hit again.
            mTargetList.Clear();

            //add enemies
            Hashtable enemies = GameApp.GetInstance().GetGameWorld().GetEnemies();
            foreach(Enemy e in enemies.Values)
            {
                mTargetList.Add(e);
            }

            //add players
            List<RemotePlayer> remotePlayers = GameApp.GetInstance().GetGameWorld().GetRemotePlayers();
            foreach(RemotePlayer rp in remotePlayers)
            {
                mTargetList.Add(rp);
            }

            foreach(GameUnit unit in mTargetList)
            {
                // Only units in a playing state count. The radius test compares squared distances:
                // with mDamageRadius 5 the limit is 25, so a unit 4 away (16) is hit and one 6
                // away (36) is not.
                if(unit.InPlayingState())
                {
                    //attack
                    if (Vector3.SqrMagnitude(mPlayer.GetTransform().position - unit.GetTransform().position) < mDamageRadius * mDamageRadius)
                    {
                        //do the damage
                        DamageProperty property = CreateDamageProperty();

                        if(unit.GameUnitType == EGameUnitType.ENEMY)
                        {
                            ((Enemy)unit).HitEnemy(mPlayer, property);
                        }
                        else if(unit.GameUnitType == EGameUnitType.REMOTE_PLAYER)
                        {
                            if(((RemotePlayer)unit).IsInAnyShields(property) == false)
                            {
                                // The cross-hit marker is shown as soon as the request is built,
                                // without waiting for any reply.
                                mPlayer.HitTargetShowCrossHit(false);
                                PlayerHitPlayerRequest request = new PlayerHitPlayerRequest(property, ((RemotePlayer)unit).GetChannelID(), 0);
                                GameApp.GetInstance().GetNetworkManager().SendRequest(request);
                            }
                        }
                    }
                }
            }
        }
    }

    public override DamageProperty CreateDamageProperty()
    {
        DamageProperty property = base.CreateDamageProperty();
        //critical hit
        property.criticalAttack = true;
        // Every saw hit is flagged critical with a damage factor of 1, replacing whatever the base
        // property held.
        property.damageFactor = 1;
        return property;
    }
}
