using System.Collections.Generic;
using UnityEngine;

// The HUD's mission part: the text of each mission of the stage, and the bar of a stay at a mission target.
public class MissionDetailsHUD : MonoBehaviour
{
	public static MissionDetailsHUD m_Instance;

	public UILabel m_MissionLabel;
	public UILabel m_ProgressBar;

	void Awake()
	{
		m_Instance = this;
	}

	void Start()
	{
		RefreshMission();
	}

	public void RefreshMission()
	{
		List<string> texts = new List<string>();
		foreach (Mission mission in MissionManager.GetInstance().GetMissions())
		{
			texts.Add(mission.GetProgressText());
		}
		m_MissionLabel.text = string.Join("\n", texts);
	}

	public void SetProgressBar(float value)
	{
		m_ProgressBar.text = (int)(Mathf.Clamp01(value) * 100f) + "%";
	}

	public void SetProgressBarActive(bool active)
	{
		m_ProgressBar.gameObject.SetActive(active);
	}
}
