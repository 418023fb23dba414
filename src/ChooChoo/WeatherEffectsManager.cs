/*
 * Keeps at most one weather particle effect emitting and tints the vignette to match. In Start it
 * collects the assigned particle systems and subscribes to weather and tunnel events. It then
 * applies the temperature of the LevelController found in the scene. Tunnel entry and exit pause
 * and resume only the current effect. isEmitting remembers that state for later weather changes.
 */
using System.Collections.Generic;
using CalsaLio.API;
using UnityEngine;

namespace ChooChoo
{
	public class WeatherEffectsManager : MonoBehaviour
	{
		[SerializeField]
		private ParticleSystem snow;

		[SerializeField]
		private ParticleSystem rain;

		[SerializeField]
		private ParticleSystem wind;

		[SerializeField]
		private Wignete wignete;

		private bool isEmitting;

		[SerializeField]
		private float chanceOfRain = 0.3f;

		private List<ParticleSystem> effects;

		private ParticleSystem currentEffect;

		void Start()
		{
			effects = new List<ParticleSystem>();
			if (snow != null)
				effects.Add(snow);
			if (rain != null)
				effects.Add(rain);
			if (wind != null)
				effects.Add(wind);

			LevelController.OnWeatherChanged += ChangeWeatherEffect;
			Train.OnTunnelEnter += PauseEmission;
			Train.OnTunnelExit += ResumeEmission;

			// Start needs a LevelController in the scene, or reading its temperature fails.
			var lc = FindObjectOfType<LevelController>();
			ChangeWeatherEffect(lc.temperature);
		}

		private void ChangeWeatherEffect(GroundTemperature temperature)
		{
			switch (temperature)
			{
				case GroundTemperature.Summer:
					var percentage = Random.Range(0f, 1f);
					// With chanceOfRain 0.3, a roll of 0.5 gives clear weather and a roll of 0.2
					// gives rain.
					if (percentage > chanceOfRain)
					{
						ActivateEffect(null);
						// Rewritten so the vignette shows the sunny colour rather than the rain
						// colour when no rain falls.
						temperature = GroundTemperature.Default;
					}
					else
					{
						ActivateEffect(rain);
					}

					break;
				case GroundTemperature.Desert:
					ActivateEffect(wind);
					break;
				case GroundTemperature.Winter:
					ActivateEffect(snow);
					break;
				default:
					ActivateEffect(null);
					break;
			}

			// The vignette is updated only while it is active, because its colour change runs as a
			// coroutine on it.
			if (wignete != null && wignete.gameObject.activeSelf)
			{
				wignete.MatchColorWithTemperature(temperature);
			}
		}

		void ActivateEffect(ParticleSystem effectToActivate)
		{
			currentEffect = effectToActivate;
			foreach (ParticleSystem effect in effects)
			{
				var emissionModule = effect.emission;

				// Every other effect is switched off, and passing null switches them all off.
				if (effect != effectToActivate)
				{
					emissionModule.enabled = false;
					continue;
				}

				// The chosen effect is switched on only while isEmitting is true. Otherwise its
				// emission is left as it was.
				if (isEmitting)
				{
					emissionModule.enabled = true;
				}
			}
		}

		private void PauseEmission()
		{
			ToggleCurrentEmission(false);
		}

		private void ResumeEmission()
		{
			ToggleCurrentEmission(true);
		}

		private void ToggleCurrentEmission(bool isActive)
		{
			// Recorded even with no current effect, so a weather change inside a tunnel stays paused.
			isEmitting = isActive;
			if (currentEffect == null)
				return;

			var emission = currentEffect.emission;
			emission.enabled = isActive;
		}
		/// <summary>
		/// Subscribed in Start, so released at destroy.
		/// </summary>
		private void OnDestroy()
		{
			LevelController.OnWeatherChanged -= ChangeWeatherEffect;
			Train.OnTunnelEnter -= PauseEmission;
			Train.OnTunnelExit -= ResumeEmission;
		}
	}
}
