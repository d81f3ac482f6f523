// The UI kit stand-in's own helper (not NGUI's): delivers a player's touches and typing to widgets as NGUI's UICamera and UIInput would.
using UnityEngine;

public static class UIKitStandIn
{
	public static void Press(GameObject go)
	{
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
	}

	public static void Release(GameObject go)
	{
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
	}

	public static void Click(GameObject go)
	{
		Press(go);
		Release(go);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	public static void Type(GameObject go, string text)
	{
		go.GetComponent<UIInput>().value = text;
		go.SendMessage("OnSubmit", text, SendMessageOptions.DontRequireReceiver);
	}
}
