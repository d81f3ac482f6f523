// Stands in for UnityEngine.Rigidbody: a physics body; no simulation runs, the component only exists.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
	}
}
