// Stands in for UnityEngine.ParticleEmitter (legacy particles): holds whether it emits; no particles exist.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;

		public float minEmission { get; set; } = 50f;

		public float maxEmission { get; set; } = 50f;

		public void ClearParticles()
		{
		}
	}
}
