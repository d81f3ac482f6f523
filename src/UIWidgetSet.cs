using UnityEngine;

// A group of widgets faded together: the widgets under this object take its alpha.
public class UIWidgetSet : MonoBehaviour
{
	public void SetAlpha(float alpha)
	{
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
		{
			widget.alpha = alpha;
		}
	}
}
