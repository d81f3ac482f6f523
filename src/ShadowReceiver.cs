/*
 * Makes a renderer receive a projected shadow map. In low quality, Awake disables the component.
 * Otherwise Init picks the shader suffix, and Start swaps each material to the matching shadow
 * shader and fills in the shadow texture from the camera named "ShadowCamera". Every frame,
 * OnWillRenderObject passes each material a matrix that maps object space into that camera's clip
 * space. Subclasses override Init and the ChangeMaterial(Material) hook to add their own shader
 * parameters.
 */
using System;
using UnityEngine;

public class ShadowReceiver : MonoBehaviour
{
    Camera shadow_cam;

    public float _ShadowDarkness = 0.45f;
    public Vector4 _ShadowColor = new Vector4(39.0f / 255.0f, 28.0f / 255.0f, 8.0f / 255.0f, 1.0f);

    protected string shaderSuffix = "_Shadow";

    /// <summary>
    /// When the component is disabled here, Unity skips Start and shadow_cam stays null, so
    /// OnWillRenderObject also does nothing.
    /// </summary>
    void Awake()
    {
        if (GameApp.GetInstance().GetUserState().IsLowQuality())
        {
            enabled = false;
            return;
        }
        Init();
    }

    void Start()
    {
        ChangeTexture();
    }

    /// <summary>
    /// Scale components that differ by less than 0.01 count as equal.
    /// </summary>
    private bool Equal(float a, float b)
    {
        return Mathf.Abs(a - b) < 0.01f;
    }

    public void ChangeTexture()
    {
        // The camera is looked up by name once and cached. If none is found, nothing changes, and
        // the search repeats on the next call.
        if (shadow_cam == null)
        {
            for (int i = 0; i < Camera.allCameras.Length; ++i )
            {
                if (Camera.allCameras[i].name == "ShadowCamera")
                {
                    shadow_cam = Camera.allCameras[i];
                    break;
                }
            }
        }

        if (null != shadow_cam)
        {
            String oldShaderName = renderer.material.shader.name;
            // A shader that already ends in the suffix is left alone. If no shader named base name
            // plus suffix exists, the materials keep their shader.
            if(!oldShaderName.EndsWith(shaderSuffix))
            {
                Shader newShader = Shader.Find(oldShaderName + shaderSuffix);
                if (newShader != null)
                {
                    for (int i = 0; i < renderer.materials.Length; ++i)
                    {
                        renderer.materials[i].shader = newShader;
                        renderer.materials[i].SetTexture("_ShadowMap", shadow_cam.targetTexture);
                        renderer.materials[i].SetFloat("_ShadowDarkness", _ShadowDarkness);
                        renderer.materials[i].SetColor("_ShadowColor", _ShadowColor);
                        ChangeMaterial(renderer.materials[i]);
                    }
                }
            }

            Vector3 scale = transform.localScale;

            // A uniform scale above 1 gets 0.001 added to y. For example, (2,2,2) becomes
            // (2,2.001,2).
            if (Equal(scale.x, scale.y) && Equal(scale.x, scale.z) && scale.x > 1.0f)
            {
                transform.localScale = new Vector3(0, 0.001f, 0) + scale;
            }
        }
    }

    /// <summary>
    /// Replaces the material with one loaded from Resources by path and sets only the shadow map.
    /// It does not set darkness, color or the subclass hook.
    /// </summary>
    public void ChangeMaterial(String newMaterialName)
    {
        if (shadow_cam == null)
        {
            for (int i = 0; i < Camera.allCameras.Length; ++i)
            {
                if (Camera.allCameras[i].name == "ShadowCamera")
                {
                    shadow_cam = Camera.allCameras[i];
                    break;
                }
            }
        }

        if (null != shadow_cam)
        {
            Material newMaterial = Resources.Load(newMaterialName) as Material;
            if (newMaterial == null)
            {
                Debug.LogError("could not find material: " + newMaterialName);
                return;
            }
            renderer.material = newMaterial;
            renderer.material.SetTexture("_ShadowMap", shadow_cam.targetTexture);

            Vector3 scale = transform.localScale;
            if (Equal(scale.x, scale.y) && Equal(scale.x, scale.z) && scale.x > 1.0f)
            {
                transform.localScale = new Vector3(0, 0.001f, 0) + scale;
            }
        }
    }

    public void OnWillRenderObject()
    {
        //local to world shadow cast
        if (shadow_cam != null)
        {
            // A uniform scale of 1 or less is replaced by 1, so its scale stays in the matrix. A
            // uniform scale above 1 gets y raised by another 0.001, and any non-uniform scale is
            // used as is.
            Vector3 vScale = transform.localScale;
            if (Equal(vScale.x, vScale.y) && Equal(vScale.x, vScale.z))
            {
                if (vScale.x > 1)
                {
                    vScale.y = vScale.y + 0.001f;
                }
                else
                {
                    vScale = new Vector3(1f, 1f, 1f);
                }
            }
            // Multiplying by the inverse scale on the right cancels the object's scale before
            // localToWorld applies it. For (2,2.001,2), the copy becomes (2,2.002,2) and the
            // inverse is about (0.5,0.49975,0.5).
            Matrix4x4 inverseScale = Matrix4x4.Scale(vScale);
            inverseScale = inverseScale.inverse;

            Matrix4x4 localToShadowMatrix = shadow_cam.projectionMatrix * shadow_cam.worldToCameraMatrix * renderer.localToWorldMatrix * inverseScale;

            foreach (Material mat in renderer.materials)
            {
                mat.SetMatrix("_LocalToShadowMatrix", localToShadowMatrix);
            }
        }
    }

    /// <summary>
    /// The base hook does nothing. The hook runs once per material after the shadow settings are
    /// applied.
    /// </summary>
    protected virtual void ChangeMaterial(Material mat)
    {

    }

    protected virtual void Init()
    {
        shaderSuffix = "_Shadow";
    }
}
