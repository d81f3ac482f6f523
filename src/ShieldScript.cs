/*
 * Shield component that tracks shield HP and shows it through the child sphere's _MMultiplier
 * shader value, set to 2 × current / max, with a short bright flash after each hit. In
 * single-player, absorbed damage goes straight to OnHitShield; in multiplayer it is sent as a
 * request and SetShieldHP applies the result. In VS mode, StartShield for the local owner sends a
 * push-away black hole centered on the shield.
 */
using UnityEngine;

public class ShieldScript : MonoBehaviour
{
    public int shieldCurrentHP;
    public int shieldMaxHP;

    public float shieldRadius;
    public SwVoidHeavy ownedSwVoid;
    public Player ownedPlayer;
    public bool shieldInited;
    public bool shieldStarted;
    private float shieldDuringTime;
	private float OnHitStartTime;
    // Update is called once per frame
    void Update()
    {
        
		// For 0.5 seconds after a hit the value fades from base + 5 to base. E.g. HP 50 of 100
		// gives base 1, so it starts at 6 and is 3.5 after 0.25 seconds. After that Update writes
		// nothing, so the last faded value stays.
		if (Time.time - OnHitStartTime <= 0.5f)
		{
			float startAlpha = (float)shieldCurrentHP/(float)shieldMaxHP*2;
			SetAlpha(Mathf.Lerp((startAlpha+5), startAlpha, (Time.time-OnHitStartTime) / 0.5f));
		}
    }
    public void InitShield(int ShieldHP,float ShieldRadius,float duringTime)
    {
        shieldMaxHP = ShieldHP;
        shieldRadius = ShieldRadius;
        shieldCurrentHP = shieldMaxHP;
        shieldDuringTime = duringTime;
        // With a shield HP of 0 or less, shieldInited stays false and no alpha is set.
        if (ShieldHP > 0)
        {
            SetAlpha();
            shieldInited = true;
        }
    }

    public void SetShieldHP(int HP, bool isSettingMaxHp)
    {
        if (isSettingMaxHp == true)
        {
            shieldCurrentHP = HP;
            shieldMaxHP = HP;
            shieldInited = true;
            SetAlpha();
        }
        else
        {
            // The log shows the old HP minus the new one before the old value is overwritten.
            Debug.Log("Absorb damage " + (shieldCurrentHP - HP).ToString());
			
            shieldCurrentHP = HP;
			OnHitStartTime = Time.time;
        }
    }

    public void StartShield()
    {
        shieldStarted = true;
        if (ownedPlayer.IsLocal() && GameApp.GetInstance().GetGameMode().IsVSMode())
        {
            BlackHole blackHole = new BlackHole();

            blackHole.x = this.transform.position.x;
            blackHole.z = this.transform.position.z;
            // The black hole reaches 0.8 beyond the shield radius and pushes rather than pulls,
            // for the shield's duration.
            blackHole.radius = shieldRadius + 0.8f;
            blackHole.speed = 10;
            blackHole.owner = ownedPlayer;
            blackHole.BlackHoleDuringTime = shieldDuringTime;
            blackHole.isAttract = false;
            BlackholeRequest req = new BlackholeRequest(blackHole);

            GameApp.GetInstance().GetNetworkManager().SendRequest(req);
        }
    }

    public void AbsorbDamage(int damage)
    {
        Debug.Log("Absorb damage " + damage.ToString());
        if (GameApp.GetInstance().GetGameMode().IsMultiPlayer())
        {
            SwVoidShieldStateRequest req = new SwVoidShieldStateRequest(damage, ownedPlayer.GetChannelID());
            GameApp.GetInstance().GetNetworkManager().SendRequest(req);
        }
        else
        {
            OnHitShield(damage);
        }
    }

    public void PlayerHitShield(DamageProperty dp)
    {
        SwVoidShieldStateRequest req = new SwVoidShieldStateRequest(dp, this.ownedPlayer.GetChannelID());
        GameApp.GetInstance().GetNetworkManager().SendRequest(req);
    }

    public void OnHitShield(int damage)
    {
        shieldCurrentHP -= damage;
        OnHitStartTime = Time.time;
    }
    public void SetAlpha()
    {
        transform.FindChild("VOID_SHIELD_sphere").renderer.material.SetFloat("_MMultiplier", (float)shieldCurrentHP / (float)shieldMaxHP * 2);
    }
    public void SetAlpha(float value)
    {
        transform.FindChild("VOID_SHIELD_sphere").renderer.material.SetFloat("_MMultiplier",value);
    }
    public float GetAlpha()
    {
        return transform.FindChild("VOID_SHIELD_sphere").renderer.material.GetFloat("_MMultiplier");
    }
}
