/*
 * Plays the heal bag's open and close animations from the owner's HP ratio compared with the heal
 * threshold read in Init. Update moves through None or CloseIdle, Open, then OpenIdle or Close,
 * and back, waiting for each open or close clip to pass one second. Init must run after player is
 * set; otherwise the threshold stays 0 and the bag never opens.
 */
using UnityEngine;

public class HealBagAnimationScript : MonoBehaviour
{
	public enum State
	{
        None,
		Open,
		OpenIdle,
        Close,
        CloseIdle
    }

    public Player player;
    private float mHealValue;
    private State mState;

    public float RotateSpeed = 1;

    void Start()
    {
        animation["fang"].wrapMode = WrapMode.ClampForever;
        animation["fang_idle"].wrapMode = WrapMode.Loop;
        animation["fang_idle"].speed = RotateSpeed;

        animation["shou"].wrapMode = WrapMode.ClampForever;
        animation["shou_idle"].wrapMode = WrapMode.Loop;

        animation.Play("shou_idle");
    }

    public void Init()
    {
        // This threshold is compared with the Hp/MaxHp ratio in Update.
        mHealValue = player.GetSkills().GetHealValue();
        
        Debug.Log("..........." + mHealValue);
    }

    private void Update()
    {
        if (player != null)
        {
            if (!player.InPlayingState())
            {
                // Outside the playing state the bag is faded closed, but mState is kept.
                animation.CrossFade("shou_idle", 0.5f);
            }
            else
            {

                // E.g. Hp 30 of MaxHp 100 gives 0.3; with a threshold of 0.5 the bag opens.
                float curValue = (float)player.Hp / (float)player.MaxHp;
                if (mState == State.None || mState == State.CloseIdle)
                {
                    if (curValue < mHealValue)
                    {
                        animation.CrossFade("fang", 0.5f);
                        mState = State.Open;
                    }
                }
                else if (mState == State.Open && animation["fang"].time >= 1)
                {
                    if (curValue < mHealValue)
                    {
                        animation.CrossFade("fang_idle", 0.5f);
                        mState = State.OpenIdle;
                    }
                    else
                    {
                        animation.CrossFade("shou", 0.5f);
                        mState = State.Close;
                    }
                }
                else if (mState == State.Close && animation["shou"].time >= 1)
                {
                    if (curValue < mHealValue)
                    {
                        animation.CrossFade("fang", 0.5f);
                        mState = State.Open;
                    }
                    else
                    {
                        animation.CrossFade("shou_idle", 0.5f);
                        mState = State.CloseIdle;
                    }
                }
                else if (mState == State.OpenIdle && curValue > mHealValue)
                {
                    animation.CrossFade("shou", 0.5f);
                    mState = State.Close;
                }
            }
        }
    }
}
