using UnityEngine;

// The radar's map: one sprite a radar point, named by the point's key.
public class UIMiniMap : MonoBehaviour
{
	public Transform GetSpriteWorldPosition(string key)
	{
		return transform.Find(key);
	}
}
