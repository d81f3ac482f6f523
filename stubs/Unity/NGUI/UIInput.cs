// Stands in for NGUI's UIInput: a text input field holding the typed value, whose onSubmit delegates run when the text is submitted.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	protected string mValue = "";

	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	public string value
	{
		get { return mValue; }
		set { mValue = value; }
	}

	void OnSubmit(string text)
	{
		EventDelegate.Execute(onSubmit);
	}
}
