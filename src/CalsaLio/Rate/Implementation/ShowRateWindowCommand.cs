/*
 * Decides whether to offer the rate window, using persisted counters. The first offer waits for a
 * minimum games count. Later offers need both enough games since the last display and a current
 * score close to the best. The counters advance only when a window was actually shown.
 */
using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.Rate.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using CalsaLio.Score;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.Rate.Implementation
{
    public class ShowRateWindowCommand : HCommand
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;
        [Inject] private IConfigService configService;
        [Inject] private IScoreModel score;
        [Inject] private IRaterModel raterModel;
        [Inject] private WindowFactory windowFactory;
        [Inject] private IAsyncLoaderModel asyncLoader;
	
        /// <summary>
        /// Stays true until SheduleNextShow runs; while it is true, CanShow checks only the
        /// BeforeFirstShow threshold.
        /// </summary>
        private readonly BoolPP isFirstDisplay = new BoolPP("CalsaLio.Rate.isFirstDisplay", true);
        private readonly IntPP gamesCountAtLastDisplay = new IntPP("CalsaLio.Rate.gamesCountAtLastDisplay");

        public override void Execute()
        {
            if (!CanShow())
                return;

            bool isWindowShowed = TryShowWindow();
            if (isWindowShowed)
                SheduleNextShow();
        }

        private void SheduleNextShow()
        {
            isFirstDisplay.Value = false;
            // The games count recorded here is the baseline that PlayedMinGames measures the gap
            // from.
            gamesCountAtLastDisplay.Value = lifetimeStatistics.GamesPlayed;
        }

        private bool CanShow()
        {
            if (raterModel.IsRated)
                return false;

            RaterConfig config = configService.GetConfig<RaterConfig>();

            // For example, with BeforeFirstShow at 3 the first window is offered once GamesPlayed
            // reaches 4.
            if (isFirstDisplay)
                return lifetimeStatistics.GamesPlayed > config.BeforeFirstShow;

            return AchievedMinScore(config) && PlayedMinGames(config);
        }

        private bool PlayedMinGames(RaterConfig config)
        {
            // For example, a last display at 4 games with GamesBetweenNextShow at 5 requires more
            // than 9 games, so the 10th game qualifies.
            return lifetimeStatistics.GamesPlayed > gamesCountAtLastDisplay + config.GamesBetweenNextShow;
        }

        private bool AchievedMinScore(RaterConfig config)
        {
            // For example, with BestScore at 200 and a portion of 0.5, the current score must be
            // at least 100.
            return score.CurrentScore >= score.BestScore * config.MinScorePortionForNextShow;
        }
	
        private bool TryShowWindow()
        {
            if (ApplicationUtil.Platform == RuntimePlatform.Android)
            {
                windowFactory.CreateWindow<RateWindow>().Show();
                return true;
            }
		
            // On iPhone the async loader is shown instead and false is returned, so isFirstDisplay
            // and the games count are not advanced.
            if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
            {
                asyncLoader.TryShow();
            }
            
            return false;
        }
    }
}
