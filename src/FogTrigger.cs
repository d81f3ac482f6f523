/*
 * A trigger volume that changes scene lighting when an object on the player layer enters. It can
 * hand itself to FogRender as the fog target, set the directional light and ambient colours, and
 * hide or show listed objects. On exit, only when isOutRestore is set, the light and ambient
 * colours return to the stored originals; the fog and object visibility stay as they were on
 * entering. Disabling the component calls FogRender's Disable.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Collider))]
public class FogTrigger : MonoBehaviour 
{
	public bool m_fogChange;	
	public float m_fadeDuration = 2.0f;
	public bool m_fog = true;
	public Color32 m_fogColor = Color.white;
	public FogMode m_fogMode;
	public float m_fogDensity = 0.001f;
	public float m_linearFogStart;
	public float m_linerFogEnd = 300;
	
	public bool changeDirectionLight;
	public Color mDirectionLightColor;
	public bool changeAmbientColor;
	public Color mAmbientColor;

	public List<GameObject> thingsToHide;
	public List<GameObject> thingsToShow;
		
	private bool hasChecked = false;
	
	public bool isOutRestore = false;
	public Color m_originDircetionalColor;
	public Color m_originAmbientColor;
	
	/// <summary>保存触发体的bounds </summary>
	private Bounds mVolumeBounds;
	
	private void Awake()
	{
        // The world bounds are read once here, so later moves of the object do not update
        // mVolumeBounds.
        gameObject.layer = PhysicsLayer.TRIGGER;
        mVolumeBounds = collider.bounds;
	}
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == PhysicsLayer.PLAYER)
		{
			if (m_fogChange)
			{
				// Passes the component itself, which carries the m_fog fields above.
				FogRender.GetInstance().SetTargetFog(this);
			}
						
			if (changeDirectionLight)
			{
				GameApp.GetInstance().GetGameWorld().GetCamera().ChangeDirectionalLightColor(mDirectionLightColor);
			}
			
			// Null entries are skipped, so empty list slots are passed over.
			foreach (GameObject go in thingsToHide)
			{
				if (go!=null)
				{
					go.SetActive(false);
				}
			}
			
			foreach (GameObject go in thingsToShow)
			{
				if (go!=null)
				{
					go.SetActive(true);
				}
			}
			
			if (changeAmbientColor)
			{
				FogRender.GetInstance().SetAmbientColor(mAmbientColor);
			}
		}
		return;
	}
	
	void OnTriggerExit(Collider other)
	{
		if (isOutRestore)
		{
			if (other.gameObject.layer == PhysicsLayer.PLAYER)
			{
				//restore directional light
				if (changeDirectionLight)
				{
					GameApp.GetInstance().GetGameWorld().GetCamera().ChangeDirectionalLightColor(m_originDircetionalColor);
				}			
				
				//restore ambient color
				if (changeAmbientColor)
				{
					FogRender.GetInstance().SetAmbientColor(m_originAmbientColor);
				}
			}
		}
	}
	
	void OnDisable()
	{
		FogRender.GetInstance().Disable();
	}
}
