using UnityEngine;

// The HUD's radar: the world's radar points as sprites on the map around the player, an indication marker over each point that asks for an arrow, and the effect that shows a mission target and then flies to its sprite.
public class UIRadar : MonoBehaviour
{
	private const float MAP_SCALE = 2f;

	public static UIRadar mInstance;

	public UIMiniMap m_UIMiniMap;
	public Camera m_Camera;
	public GameObject m_TargetEffect;
	public GameObject m_Indication;
	// The bomb being aimed on the radar: its kind, its skill and the radius its icon shows.
	public AdvancedSkill.EMissleType BombType;
	public short SkillId;
	private float mBombIconRadius;

	void Awake()
	{
		mInstance = this;
	}

	void Update()
	{
		GameWorld world = GameApp.GetInstance().GetGameWorld();
		Transform map = m_UIMiniMap.transform;
		for (int i = map.childCount - 1; i >= 0; i--)
		{
			string key = map.GetChild(i).name;
			if (!world.GetRadarPoints().Exists(p => p.Key == key))
			{
				Destroy(map.GetChild(i).gameObject);
			}
		}
		foreach (RadarPoint point in world.GetRadarPoints())
		{
			Transform sprite = map.Find(point.Key);
			if (sprite == null)
			{
				sprite = new GameObject(point.Key).transform;
				sprite.parent = map;
				sprite.gameObject.AddComponent<UISprite>().spriteName = point.Tag;
				if (point.NeedArrow)
				{
					IndicationEffect marker = Spawn(m_Indication, sprite).GetComponent<IndicationEffect>();
					marker.TargetCamera = m_Camera;
					marker.Init(point.Key, point.Transform.position);
				}
			}
			Vector3 offset = point.Transform.position - world.GetLocalPlayer().GetPosition();
			sprite.localPosition = new Vector3(offset.x, offset.z, 0f) * MAP_SCALE;
		}
	}

	public void SetBombIconRadius(float radius)
	{
		mBombIconRadius = radius;
	}

	public void RefreshTargetEffect(string key, Vector3 position)
	{
		RadarTargetEffect effect = Spawn(m_TargetEffect, transform).GetComponent<RadarTargetEffect>();
		effect.TargetCamera = m_Camera;
		effect.Init(key, position);
	}

	private GameObject Spawn(GameObject prefab, Transform parent)
	{
		GameObject effect = Instantiate(prefab) as GameObject;
		effect.transform.parent = parent;
		return effect;
	}
}
