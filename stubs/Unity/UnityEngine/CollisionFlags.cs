// Stands in for UnityEngine.CollisionFlags: where a CharacterController touched something during Move.
namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}
}
