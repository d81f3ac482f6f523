using UnityEngine;

public class HUDBase : MonoBehaviour
{
	public static HUDBase instance;

	public UILabel m_PlayerHpLabel;
	public UIAim m_Aim;
	public GameObject m_VehicleGetOff;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		OnUIUpdate();
	}

	protected virtual void OnUIUpdate()
	{
		UpdatePlayerHP();
	}

	public void HideShowVehicleGetOff(bool show)
	{
		m_VehicleGetOff.SetActive(show);
	}

	public void UpdatePlayerHP()
	{
		Player player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();
		m_PlayerHpLabel.text = "HP " + player.Hp + "/" + player.MaxHp;
	}
}
