/*
 * Singleton that eases scene fog and ambient light toward targets over time. SetTargetFog takes a
 * FogTrigger's settings as targets, switches fog on or off and sets its mode at once, then sets a
 * fade speed. SetAmbientColor starts a blend from the current ambient light. Update has to be
 * called each frame to move the RenderSettings values along, and it stops fading once the targets
 * are reached. Disable turns fog off and forgets the last trigger.
 */
using System;
using UnityEngine;

public class FogRender
{
    private static FogRender sInstance = new FogRender();

    public static FogRender GetInstance()
    {
        return sInstance;
    }	

    private Color mCurrFogColor = Color.white;

    private Color32 mTargetFogColor;

    private float mCurrFogDensity = 0.001f;

    private float mTargetFogDensity;

    private float mCurrLinearFogStart;
    private float mCurrLinearFogEnd = 300;
    private float mTargetLinearFogStart;
    private float mTargetLinerFogEnd;

    private FogTrigger mFogTrigger;

    private bool mNeedUpdate;
	public Color targetAmbientColor;
	public bool needChangeAmbient = false;
	private Color lastAmbientColor;
	private float AmbientPercent = 0f;
	public void Update()
    {
        if (RenderSettings.fog && mNeedUpdate)
        {
            // Each frame closes this share of the remaining gap, so fading slows as values near
            // the target; with factor 0.5 at 60 fps the share is about 0.8%.
            float frameFactor = factor * Time.deltaTime;

            mCurrFogColor = Color.Lerp(mCurrFogColor, mTargetFogColor, frameFactor);
            mCurrFogDensity = Mathf.Lerp(mCurrFogDensity, mTargetFogDensity, frameFactor);
            mCurrLinearFogStart = Mathf.Lerp(mCurrLinearFogStart, mTargetLinearFogStart, frameFactor);
            mCurrLinearFogEnd = Mathf.Lerp(mCurrLinearFogEnd, mTargetLinerFogEnd, frameFactor);

            RenderSettings.fogColor = mCurrFogColor;
            RenderSettings.fogDensity = mCurrFogDensity;
            RenderSettings.fogStartDistance = mCurrLinearFogStart;
            RenderSettings.fogEndDistance = mCurrLinearFogEnd;

            // Fading stops once all four values match their targets; the colour must round to the
            // target's Color32.
            if (((Color32)mCurrFogColor).Equals(mTargetFogColor) && Mathf.Approximately(mTargetFogDensity, mCurrFogDensity)
                && Mathf.Approximately(mCurrLinearFogStart, mTargetLinearFogStart) && Mathf.Approximately(mCurrLinearFogEnd, mTargetLinerFogEnd))
            {
                mNeedUpdate = false;
            }
        }
		
		// Ambient blending is linear and ignores the fog settings: the percent grows by deltaTime,
		// so the blend reaches the target after about one second.
		if (needChangeAmbient) {
			AmbientPercent+=Time.deltaTime;
			Color curr=Color.Lerp(lastAmbientColor,targetAmbientColor,AmbientPercent);
			RenderSettings.ambientLight=curr;
			
			if (RenderSettings.ambientLight.Equals(targetAmbientColor)) {
				needChangeAmbient = false;
				AmbientPercent=0f;
			}
		}
    }

    private float factor = 0.5f;
    public void SetTargetFog(FogTrigger fogTrigger)
    {
        // Reapplying the trigger already in effect does nothing; Disable clears it so the same
        // trigger can take effect again.
        if (mFogTrigger == fogTrigger)
        {
            return;
        }

        // With fog off, the current values jump to the targets stored before this call, so the
        // fade starts from them.
        if (!RenderSettings.fog)
        {
            mCurrFogColor = mTargetFogColor;
            mCurrFogDensity = mTargetFogDensity;

            mCurrLinearFogStart = mTargetLinearFogStart;
            mCurrLinearFogEnd = mTargetLinerFogEnd;
        }

        RenderSettings.fog = fogTrigger.m_fog;
        RenderSettings.fogMode = fogTrigger.m_fogMode;

        mTargetFogColor = fogTrigger.m_fogColor;
        mTargetFogDensity = fogTrigger.m_fogDensity;

        mTargetLinearFogStart = fogTrigger.m_linearFogStart;
        mTargetLinerFogEnd = fogTrigger.m_linerFogEnd;
        
        // A duration of 0.1 s or less gives factor 1000, so frameFactor exceeds 1 at usual frame
        // rates and the clamping Lerp snaps in one frame; 4 s gives 0.25.
        if(fogTrigger.m_fadeDuration <= 0.1f)
        {
            factor = 1000;
        }
        else
        {
            factor = 1 / fogTrigger.m_fadeDuration;
        }

        mNeedUpdate = true;
        mFogTrigger = fogTrigger;
    }

    public void Disable()
    {
        RenderSettings.fog = false;

        mNeedUpdate = false;
        mFogTrigger = null;
    }

	public void SetAmbientColor(Color newColor)
	{
		lastAmbientColor = RenderSettings.ambientLight;
		targetAmbientColor = newColor;
        AmbientPercent = 0f;
		needChangeAmbient = true;
	}

}
