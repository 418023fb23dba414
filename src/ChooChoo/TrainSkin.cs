/*
 * Caches every particle system under this train model when it starts, and flips each one's
 * emission on every ToggleParticles call while DisableParticlesInTunnel is set.
 */
using UnityEngine;

namespace ChooChoo
{
	public class TrainSkin : MonoBehaviour
	{
		public int skinId;
		ParticleSystem[] particles;
		public bool DisableParticlesInTunnel = true;

		void Start()
		{
			particles = this.gameObject.GetComponentsInChildren<ParticleSystem>();
		}

		public void ToggleParticles()
		{
			if (DisableParticlesInTunnel == false)
				return;

			foreach (ParticleSystem particle in particles)
			{
				var emission = particle.emission;
				// This inverts the current state rather than setting it, so the calls must come in
				// pairs to return to the starting state.
				emission.enabled = !emission.enabled;
			}
		}
	}
}
