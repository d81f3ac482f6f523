/*
 * Battle HUD base that registers itself as the static instance on Awake and wires the vehicle
 * get-off button in Start. Each Update runs OnUIUpdate, which rewrites the HP label and sets the
 * crosshair from the local player's playing state. Subclasses can override OnUIUpdate, OnInit and
 * HideWhenWaitingRebirth. Because the next Update sets the crosshair again, Hide has no lasting
 * effect on its own.
 */
using UnityEngine;

public class HUDBase : MonoBehaviour
{
	public const string BUNDLE_KEY_HUD_TYPE = "HUDType";

	public static HUDBase instance;

	public UILabel m_PlayerHpLabel;
	public UIAim m_Aim;
	public GameObject m_VehicleGetOff;
	protected HUDType mType;
	private BattleSubHUD mSubHUD;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIEventListener.Get(m_VehicleGetOff).onClick += OnClickVehicleGetOff;
	}

	private void OnClickVehicleGetOff(GameObject go)
	{
		GameApp.GetInstance().GetGameWorld().GetLocalPlayer().mVehicle.GetOff();
	}

	void Update()
	{
		OnUIUpdate();
	}

	// Opens the HUD with the values of its bundle.
	protected virtual void OnInit(GameUIBundle bundle)
	{
	}

	public void LoadSubUI(BattleSubHUD subHUD)
	{
		// Only the reference is kept, and CloseAll drops it.
		mSubHUD = subHUD;
	}

	public void CloseAll()
	{
		mSubHUD = null;
	}

	// The crosshair shows while the player is in play; Hide takes it off for the frame.
	protected virtual void OnUIUpdate()
	{
		UpdatePlayerHP();
		if (m_Aim != null)
		{
			m_Aim.gameObject.SetActive(GameApp.GetInstance().GetGameWorld().GetLocalPlayer().InPlayingState());
		}
	}

	public void Hide()
	{
		if (m_Aim != null)
		{
			m_Aim.gameObject.SetActive(false);
		}
	}

	public virtual void HideWhenWaitingRebirth()
	{
		Hide();
	}

	public void HideShowVehicleGetOff(bool show)
	{
		m_VehicleGetOff.SetActive(show);
	}

	public void UpdatePlayerHP()
	{
		Player player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();
		// The label is rebuilt every frame, so Hp 75 and MaxHp 100 show "HP 75/100".
		m_PlayerHpLabel.text = "HP " + player.Hp + "/" + player.MaxHp;
	}
}
