/*
 * Builds, shows and hides one player's visual effect for a battle item. Init stores the item ID
 * and player, and the first TakeOn calls InitEffect, which picks a prefab by item ID, spawns it on
 * the player or on the weapon bone, hides it and creates a timer from the item's effect time.
 * After that, TakeOn shows the effect and calls Do on the timer, TakeOff hides it, and CheckTimer
 * hides it once the timer's Ready returns true.
 */
using System;
using UnityEngine;

public class BattleItem
{
	int mItemId;
	Player mPlayer;
	GameObject effectObj;
	Timer effectTimer;
	
	public void Init( int itemId, Player player )
	{
		mItemId = itemId;
		mPlayer = player;
	}
	
	public void TakeOff()
	{
		if( effectObj != null )
			effectObj.SetActive( false );
	}

	public void TakeOn()
	{
		// The effect is built on first use. If InitEffect makes nothing (a boss, or an unlisted
		// item ID), effectObj stays null, so this call does nothing and the next TakeOn tries
		// again.
		if(effectObj == null)
			InitEffect();
		if( effectObj != null )
		{
			effectObj.SetActive( true );
			effectTimer.Do();
		}
	}
	
	public void CheckTimer()
	{
		if( effectObj != null && effectTimer != null && effectTimer.Ready() )
			effectObj.SetActive( false );
	}
	
	void InitEffect()
	{
		// A null player or a boss never gets an effect.
		if(mPlayer == null || mPlayer.IsBoss)
			return;

		GameObject prefab;
		// IDs with no case here, for example 19 or 23, leave effectObj null.
		switch (mItemId)
		{
		
		// These five IDs share one prefab. It is parented to the weapon bone so it follows the
		// weapon rather than the body.
		case 10:
		case 11:
		case 12:
		case 13:
		case 21:
			//HYPER CLIP
			prefab = Resources.Load("SW2_Effect/HYPER CLIP") as GameObject;
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().FindChild(BoneName.Weapon).transform.position, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform().FindChild(BoneName.Weapon).transform;
			break;
		
		case 14:
			//BULLET SHIELD
			prefab = Resources.Load("SW2_Effect/BULLET SHIELD") as GameObject;
			// The shield effects spawn 0.8 units above the player's origin and stay parented to
			// the player transform.
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().position + Vector3.up * 0.8f, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform();
			break;
			
		case 15:
			//ENERGY SHIELD
			prefab = Resources.Load("SW2_Effect/ENERGY SHIELD") as GameObject;
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().position + Vector3.up * 0.8f, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform();
			break;
		
		case 16:
			//Explosive Shield
			prefab = Resources.Load("SW2_Effect/Explosive Shield") as GameObject;
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().position + Vector3.up * 0.8f, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform();
			break;
		
		case 17:
			//Melee Shield
			prefab = Resources.Load("SW2_Effect/Melee Shield") as GameObject;
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().position + Vector3.up * 0.8f, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform();
			break;
			
		case 18:
			prefab = Resources.Load("SW2_Effect/Wizard") as GameObject;
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().position + Vector3.up * 0.8f, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform();
			break;

		case 20:
			//Rush
			prefab = Resources.Load("SW2_Effect/Rush") as GameObject;
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().position, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform();
			break;
		
		case 22:
			//Skill_5
			prefab = Resources.Load("SW2_Effect/Skill_5") as GameObject;
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().position, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform();
			break;
		
		case 24:
			//Rage
			prefab = Resources.Load("SW2_Effect/Rage") as GameObject;
			effectObj = UnityEngine.Object.Instantiate(prefab, mPlayer.GetTransform().FindChild(BoneName.Weapon).transform.position, Quaternion.identity) as GameObject;
			effectObj.transform.parent = mPlayer.GetTransform().FindChild(BoneName.Weapon).transform;
			break;
		}
		
		// The new effect is hidden straight away so that only TakeOn makes it visible. The timer
		// is only created on this path.
		if(effectObj != null && effectObj.activeSelf)
		{
			effectObj.SetActive(false);
			this.SetEffectTimer();
		}
	}

	void SetEffectTimer()
	{
		if( effectObj != null )
		{
			effectTimer = new Timer();
			// The duration comes from the user state's item entry indexed by mItemId.
			effectTimer.SetTimer( GameApp.GetInstance().GetUserState().GetItems()[mItemId].GetEffectTime(), false );
		}
	}
}
