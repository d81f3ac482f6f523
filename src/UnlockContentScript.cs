using UnityEngine;

// One row of the unlock list: icon, kind and name.
public class UnlockContentScript : MonoBehaviour
{
	public UISprite Icon;
	public UILabel Title;
	public UILabel NameLabel;

	public void Init(string iconName, string title, string name)
	{
		Icon.spriteName = iconName;
		Title.text = title;
		NameLabel.text = LocalizationManager.GetInstance().GetString(name);
	}
}
