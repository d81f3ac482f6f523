using System.Collections.Generic;
using UnityEngine;

// The settings of one protected item or NPC, on its placeholder in the stage.
public class MissionProtectionScript : MonoBehaviour
{
	public int MaxHP;
	public string Prefab;
	public string Type;
	public float Speed;
	public List<float> SpeedValues = new List<float>();
	public List<float> WaitTime = new List<float>();
	public List<GameObject> PathPoints = new List<GameObject>();
}
