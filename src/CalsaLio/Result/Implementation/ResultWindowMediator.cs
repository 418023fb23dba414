/*
 * Fills the result window from the score model and gameplay statistics when it registers. It then
 * listens to window show and hide events to keep its object inactive while another window is open.
 * It unsubscribes on removal.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Result.Implementation
{
    public class ResultWindowMediator : HMediator<ResultWindow>
    {
        [Inject] private IScoreModel score;
        [Inject] private IGameplayStatistics gameplayStatistics;
        [Inject] private IWindowModel windowModel;

        [Inject]
        private IConfigService configService;

        public override void OnRegister()
        {
            View.SetupScore(score.CurrentScore, score.BestScore);
            PrepareCurrency();
            windowModel.OnWindowShow += OnSomeWindowShow;
            windowModel.OnWindowHide += OnSomeWindowHide;
        }

        private void PrepareCurrency()
        {
            EconomyConfig config = configService.GetConfig<EconomyConfig>();
            // Currency is hidden when the config says so or when nothing was collected, so 0 soft
            // currency shows OK rather than COLLECT with 0.
            if (config.shouldHideSoftCurrency || gameplayStatistics.SoftCurrency == 0)
            {
                View.HideCurrency();
            }
            else
            {
                View.SetupCollectedCurrency(gameplayStatistics.SoftCurrency);
            }
        }

        public override void OnRemove()
        {
            windowModel.OnWindowShow -= OnSomeWindowShow;
            windowModel.OnWindowHide -= OnSomeWindowHide;
        }

        private void OnSomeWindowShow(Window window)
        {
            // The object stays active only while at most one window is open, so a second window
            // opening deactivates it.
            gameObject.SetActive(windowModel.WindowsCount <= 1);
        }

        private void OnSomeWindowHide(Window window)
        {
            // The result window's own hide is ignored. Another window closing reactivates this
            // object if the count is at most one when the event fires.
            if (window != View)
                gameObject.SetActive(windowModel.WindowsCount <= 1);
        }
    }
}
