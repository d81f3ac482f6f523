/*
 * Singleton that fades the main camera's GlowEffect settings toward a target. The first target is
 * applied at once. Later targets are reached gradually by Update, which has to run each frame and
 * writes the blended values to the camera.
 */
using UnityEngine;

public class PostProcessRender
{
    private static PostProcessRender sInstance = new PostProcessRender();

    public static PostProcessRender GetInstance()
    {
        return sInstance;
    }

    private readonly GlowEffectParameter mCurrGlowEffectParam = new GlowEffectParameter();
    private GlowEffectParameter mTargetGlowEffectParam;
    private bool mNeedUpdateGE = false;
    private float factor = 0.5f;

    public void Update()
    {
        if (mNeedUpdateGE)
        {
            // Each frame moves a factor times deltaTime share toward the target; the values that
            // finally match are still applied before fading stops.
            mCurrGlowEffectParam.Lerp(mTargetGlowEffectParam, factor * Time.deltaTime);

            if (mCurrGlowEffectParam.Equal(mTargetGlowEffectParam))
            {
                mNeedUpdateGE = false;
            }

            ApplyGlowEffect(mCurrGlowEffectParam);
        }

    }

    public void SetTargetGlowEffect(GlowEffectParameter target)
    {
        if (mTargetGlowEffectParam == null)
        {
            mTargetGlowEffectParam = target; 
            mCurrGlowEffectParam.CopyFrom(mTargetGlowEffectParam);
            mNeedUpdateGE = false;

            ApplyGlowEffect(mCurrGlowEffectParam);
        }
        else
        {
            mTargetGlowEffectParam = target;
            mNeedUpdateGE = true;
        }

        // A duration of 0.1 s or less gives factor 1000, effectively an instant change; 2 s gives
        // 0.5.
        if(target.duration <= 0.1f) 
        {
            factor = 1000f;
        }
        else
        {
            factor = 1 / target.duration;
        }
    }
    private void ApplyGlowEffect(GlowEffectParameter geParameter)
    {
        GlowEffect effect = Camera.main.GetComponent<GlowEffect>();
        // Without an enabled GlowEffect on the main camera nothing is written, though the stored
        // values still advance.
        if (effect != null && effect.enabled)
        {
            effect.glowIntensity = geParameter.glowIntensity;
            effect.blurIterations = geParameter.blurIterations;
            effect.blurSpread = geParameter.blurSpread;
            effect.glowTint = geParameter.glowTint;
        }
    }

}
