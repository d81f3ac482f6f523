// Stands in for NGUI's UICamera: the component on a camera that sends the kit's touch events (the stand-in's UIKitStandIn delivers them instead).
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
