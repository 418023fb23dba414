/*
 * Timing values and random min-max ranges for the currency bonus effects: fade times, how long the
 * info appears, and the number of explosions, objects per explosion, explosion radius, delays
 * between explosions and explosion duration.
 */
using CalsaLio.Config;
using CalsaLio.Utils.MinMaxRange;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Currency
{
	[CreateAssetMenu(fileName = "CurrencyBonusVisualsConfig", menuName = "CalsaLio/Economy/CurrencyBonusVisualsConfig")]
	public class CurrencyBonusVisualsConfig : AbstractConfig
	{
		public float fadeTime = 0.33f;

		public float infoFadeInDuration = 1f;
		public float infoShowDuration   = 2f;

		public MinMaxInt explosionsCount = new MinMaxInt(2, 4);
		public MinMaxInt objectsPerExplosion = new MinMaxInt(5, 10);

		public MinMaxFloat explosionsRadius = new MinMaxFloat(300, 500);
		public MinMaxFloat delaysBetweenExplosions = new MinMaxFloat(0.4f, 0.75f);
		public MinMaxFloat explosionDuration = new MinMaxFloat(0.5f, 1.5f);
	}
}
