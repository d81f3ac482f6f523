/*
 * GlowEffectParameter holds a glow setting (intensity, blur iterations and spread, tint, and a
 * duration), with helpers to blend toward, compare with and copy another one. GlowEffectTrigger
 * moves itself to the trigger layer and hands its parameters to PostProcessRender's
 * SetTargetGlowEffect when a player-layer object enters. It also does this once in Awake if
 * m_StartAtFirst is set.
 */
using System;
using UnityEngine;

[Serializable]
public class GlowEffectParameter
{
    public float glowIntensity = 1.5f;
    public int blurIterations = 3;
    public float blurSpread = 0.7f;
    public Color glowTint = new Color(1.0f, 1.0f, 1.0f, 0.0f);

    public float duration = 0.5f;

    public GlowEffectParameter()
    {
    }

    /// <summary>
    /// Each call moves this instance the fraction percert of the remaining way to target, so
    /// repeated calls approach it gradually; Mathf.Lerp clamps percert to 0..1, and duration is
    /// left unchanged.
    /// </summary>
    public void Lerp(GlowEffectParameter target, float percert)
    {
        glowIntensity = Mathf.Lerp( glowIntensity, target.glowIntensity, percert );
        // Iterations are blended as floats and then truncated; the extra 0.001 keeps a result such
        // as 3.9999 from dropping to 3. For example, 3 toward 5 at 0.5 gives 4.
        blurIterations = (int)( Mathf.Lerp( blurIterations, target.blurIterations, percert ) + 0.001f );
        blurSpread = Mathf.Lerp( blurSpread, target.blurSpread, percert );
        glowTint = Color.Lerp( glowTint, target.glowTint, percert );
    }

    /// <summary>
    /// Floats are compared approximately and the tint exactly; duration is ignored.
    /// </summary>
    public bool Equal(GlowEffectParameter target)
    {
        return  Mathf.Approximately( glowIntensity, target.glowIntensity ) &&
                Mathf.Approximately( blurSpread, target.blurSpread ) &&
                blurIterations == target.blurIterations &&
                glowTint.Equals( target.glowTint );
    }

    /// <summary>
    /// duration is not copied.
    /// </summary>
    public void CopyFrom(GlowEffectParameter other)
    {
        glowIntensity = other.glowIntensity;
        blurIterations = other.blurIterations;
        blurSpread = other.blurSpread;
        glowTint = other.glowTint;
    }
	
}

[RequireComponent(typeof(Collider))]
public class GlowEffectTrigger : MonoBehaviour {

    public GlowEffectParameter m_Parameters;    // 参数
    public bool m_StartAtFirst;

    // Use this for initialization
    void Awake() 
	{
        gameObject.layer = PhysicsLayer.TRIGGER;
        if (m_StartAtFirst)
        {     
            PostProcessRender.GetInstance().SetTargetGlowEffect(m_Parameters);
        }
	}
	
	void Start () 
	{	
	}

	// Update is called once per frame
	void Update () 
	{	
	}
	
	// When the player is triggered
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == PhysicsLayer.PLAYER)
		{
            PostProcessRender.GetInstance().SetTargetGlowEffect(m_Parameters); 
		}
		return;
	}
}
