// Stands in for NGUI's UIInput: a text input field holding the typed value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	protected string mValue = "";

	public string value
	{
		get { return mValue; }
		set { mValue = value; }
	}
}
