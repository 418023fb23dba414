/*
 * Decides when the soft currency bonus is available and how much it pays, and records the lifetime
 * game count at the last collect in a player prefs value. Init must load the config before any
 * readiness check. Collect dispatches OnCollect with the amount only when the bonus is ready,
 * which restarts the wait between bonuses.
 */
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Economy.Bonuses.Currency
{
	[UsedImplicitly]
	public class CurrencyBonusModel : ICurrencyBonusModel
	{
		// DEPENDENCIES

		[Inject] private IConfigService       configService;
		[Inject] private ILifetimeStatistics   lifetimeStatistics;
		[Inject] private IGameplayStatistics   gameplayStatistics;

		// FIELDS

		private CurrencyBonusConfig config;

		private readonly IntPP lastBonusGamesPlayed = new IntPP("CalsaLio.Game.LastBonusGamesPlayed", 0);

		// EVENTS

		[Inject]
		public CollectCurrencyBonusSignal OnCollect { get; private set; }

		[Inject]
		public OnCurrencyBonusStatusSignal OnStatusChanged { get; private set; }

		// PROPERTIES

		public int LastBonusGamesPlayed
		{
			get { return lastBonusGamesPlayed; }
			set { lastBonusGamesPlayed.Value = value; }
		}

		public int ConfigAmount
		{
			// Returns 0 when Init has not loaded a config.
			get { return config == null ? 0 : config.amount; }
		}

		public int AmountToCollect
		{
			get
			{
				// Example: with config 50 in double mode, 80 earned this game gives 80, while 30
				// earned gives 50.
				return config.IsDoubleModeEnabled && gameplayStatistics.SoftCurrency > ConfigAmount
					? gameplayStatistics.SoftCurrency
					: ConfigAmount;
			}
		}

		public bool IsReady
		{
			get
			{
				// Example: with gameplaysBetweenBonus 2 and the last collect at 10 games, the
				// bonus becomes ready from game 13, provided the last game lasted at least
				// minGameplayDuration.
				return config != null &&
				       config.isEnabled &&
				       AmountToCollect > 0 &&
				       lifetimeStatistics.GamesPlayed > LastBonusGamesPlayed + config.gameplaysBetweenBonus &&
				       gameplayStatistics.LastGameDuration >= config.minGameplayDuration;
			}
		}

		// METHODS

		public void Init()
		{
			config = configService.GetConfig<CurrencyBonusConfig>();
		}

		public void RefreshStatus()
		{
			OnStatusChanged.Dispatch(IsReady);
		}

		public void Collect()
		{
			// Does nothing unless ready; after OnCollect is dispatched, the current game count is
			// saved so the wait starts over.
			if (IsReady)
			{
				OnCollect.Dispatch(AmountToCollect);
				LastBonusGamesPlayed = lifetimeStatistics.GamesPlayed;
			}
		}
	}
}
