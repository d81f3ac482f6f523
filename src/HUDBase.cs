using UnityEngine;

public class HUDBase : MonoBehaviour
{
	public static HUDBase instance;

	public UILabel m_PlayerHpLabel;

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

	public void UpdatePlayerHP()
	{
		Player player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();
		m_PlayerHpLabel.text = "HP " + player.Hp + "/" + player.MaxHp;
	}
}
