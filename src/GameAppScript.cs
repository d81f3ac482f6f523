/*
 * Forwards Unity's per-frame and level-load callbacks, with frame delta time, to the GameApp
 * singleton, and polls joysticks every three seconds to keep a static connection flag current.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Game APP,负责处理 游戏逻辑主循环、创建游戏基础环境
/// </summary>
public class GameAppScript : MonoBehaviour
{
	#region public / private field
	public static bool IsControllerConnected = false;
	#endregion

	#region MonoBehaviour Function
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(CheckForControllers());
	}
	
	// Update is called once per frame
	void Update()
	{
		GameApp.GetInstance().Loop(Time.deltaTime);
	}

	void LateUpdate()
	{
		GameApp.GetInstance().LateLoop(Time.deltaTime);
	}

	void OnLevelWasLoaded(int level)
	{
		GameApp.GetInstance().OnLevelLoaded();
	}
	#endregion

	#region private function
	IEnumerator CheckForControllers()
	{
		while (true) {
			string[] joystickNames =  Input.GetJoystickNames();
			// Only transitions between an empty and a non-empty joystick list flip the flag, so
			// each connect or disconnect logs once.
			if (!IsControllerConnected && joystickNames.Length > 0) {
				IsControllerConnected = true;
				foreach(string s in joystickNames)
				{
					Debug.Log(s + " Connected!");
				}
			} else if (IsControllerConnected && joystickNames.Length == 0) {
				IsControllerConnected = false;
				Debug.Log("Disconnected");
			}
			// A change can go unseen for up to three seconds.
			yield return new WaitForSeconds(3);
		}
	}
	#endregion
}
