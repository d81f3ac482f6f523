// Stands in for NGUI 2's UIDraggablePanel: a scrollable panel (nothing scrolls in the stand-in).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public void ResetPosition()
	{
	}
}
