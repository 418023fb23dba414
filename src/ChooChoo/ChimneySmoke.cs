/*
 * Collects the particle systems under this object once at start and sets their start lifetime to
 * one second, then shortens it to 0.3 seconds when the game starts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ChooChoo {
    public class ChimneySmoke : MonoBehaviour {
        private List<ParticleSystem> particleSystems;

        private void Start() {
            particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>().ToList();
            SetParticlesLifetime(1f);
            GameController.Instance.OnGameStart += () => SetParticlesLifetime(0.3f);
        }

        private void SetParticlesLifetime(float lifetime) {
            particleSystems.ForEach(p => {
                Debug.Log("Setting particle lifetime to " + lifetime);
                // main is a struct handle, but assigning through this copy still changes the
                // particle system itself.
                var psMain = p.main;
                psMain.startLifetime = lifetime;
            });
        }
    }
}
