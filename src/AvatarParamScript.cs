/*
 * Shows one labelled parameter row. Set fills in the localized name and the raw value, then marks
 * the row as needed. Recycle clears that mark but leaves the row visible.
 */
using UnityEngine;

public class AvatarParamScript : MonoBehaviour
{
	public UILabel ParamName;
	public UILabel ParamValue;
	
	private bool mNeedShow = false;
	
	void Start ()
	{
	
	}
	
	public void Set(string paraName, string valueString)
	{
		gameObject.SetActive(true);
		ParamName.text = LocalizationManager.GetInstance().GetString(paraName);
		ParamValue.text = valueString;
		mNeedShow = true;
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public bool NeedShow()
	{
		return mNeedShow;
	}
	
	public void Recycle()
	{
		mNeedShow = false;
	}
}
