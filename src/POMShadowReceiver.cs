/*
 * Parallax variant of ShadowReceiver. Init makes the base class look for shaders ending in
 * "_Parallax_Shadow". The ChangeMaterial hook then sets the normal map, height map, light
 * direction and parallax strength on each swapped material.
 */
using UnityEngine;

public class POMShadowReceiver : ShadowReceiver
{
    public Texture normalMap;
    public Texture heightMap;
    public Vector4 lightDir = new Vector4(0.0f, 2.97f, 2.07f, 0);

    public float _Parallax = 0.045f;

    protected override void ChangeMaterial(Material mat)
    {
        mat.SetTexture("_BumpMap", normalMap);
        mat.SetTexture("_ParallaxMap", heightMap);
        mat.SetVector("_LightDir", lightDir);
        mat.SetFloat("_Parallax", _Parallax);
    }

    protected override void Init()
    {
        shaderSuffix = "_Parallax_Shadow";
    }
}
