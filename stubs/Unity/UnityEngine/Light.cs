// Stands in for UnityEngine.Light: a light's settings held as values; nothing is lit.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;

		public Color color { get; set; } = Color.white;

		public float range { get; set; } = 10f;
	}
}
