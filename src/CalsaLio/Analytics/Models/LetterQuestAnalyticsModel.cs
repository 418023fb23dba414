/*
 * Extends the game-state model to log analytics for the letter collection bonus: timer and
 * letters-screen views, speed-up and free-letter completions, and customization unlocks from
 * collected bonuses. Init calls base.Init, loads the letter quest config and subscribes six
 * handlers. Every event goes through LogAnalytics, which sets ST1 to bonus and attaches letter
 * progress while a word is active, or timer speed-up progress otherwise. The inherited State also
 * serves as a screen marker: showing the timer saves the previous state and sets letters_timer.
 */
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
  public class LetterQuestAnalyticsModel : GameStateAnalyticsModel
{
    #region variables

    [Inject] private IConfigService configService;
    [Inject] private ILetterQuestModel lettersModel;
    [Inject] private AnalyticsEventFactory factory;
    [Inject] private IAnalyticsService analytics;
    [Inject] private CustomizationAnalyticsModel customizationAnalytics;

    [Inject]
    private OnLettersTimerShowSignal onLetterTimerShow;

    [Inject]
    private OnLettersContainerShowSignal onLettersContainerShow;

    [Inject]
    private OnSpeedItUpExecutedSignal onSpeedItUp;

    [Inject]
    private OnFreeLetterExecutedSignal onFreeLetter;

    [Inject]
    private OnLettersButtonClickSignal onLetterButtonCLicked;

    [Inject]
    private OnLettersBonusCollectedSignal onLetterBonusCollected;

    private LetterQuestConfig letterConfig;
    /// <summary>
    /// Holds the state from before the timer screen, so the marker can be undone.
    /// </summary>
    private string preTimerStateCache;

    #endregion


    #region properties

    /// <summary>
    /// Speed-ups needed to skip the whole timer. For example, 30 percent per skip gives
    /// CeilToInt(3.33) = 4. Needs letterConfig, which is set only in Init.
    /// </summary>
    private int SpeedUpStepsToComplete
    {
        get { return Mathf.CeilToInt(100f / letterConfig.WordInfo.PercentOfTimeToSkip); }
    }

    #endregion

    #region methods

    public override void Init()
    {
        base.Init();
        letterConfig = configService.GetConfig<LetterQuestConfig>();

        onLetterTimerShow.AddListener(OnTimerShowHandler);
        onLettersContainerShow.AddListener(OnLettersShowHandler);
        onSpeedItUp.AddListener(LogLettersSpeedUpFinished);
        onFreeLetter.AddListener(LogFreeLetterFinished);
        onLetterButtonCLicked.AddListener(OnLetterButtonClickHandler);
        onLetterBonusCollected.AddListener(LogCustomizationUnlocked);
    }

    public void LogAnalytics(string name, string st2 = null, string st3 = null)
    {
        var analyticsEvent = factory.CreateEvent(name)
            .ST1("bonus");

        if (st2 != null)
        {
            analyticsEvent.ST2(st2);
        }

        if (st3 != null)
        {
            analyticsEvent.ST3(st3);
        }

        // While a word is active the event carries collected versus total letters; otherwise it
        // carries speed-up steps done versus needed.
        if (lettersModel.WordData.IsWordActive)
        {
            analyticsEvent
                .Parameter("letters_collected", lettersModel.WordData.CollectedString.Length)
                .Parameter("word_length", lettersModel.WordData.CurrentWord.Length);
        }
        else
        {
            analyticsEvent
                .Parameter("speedup_steps_completed", lettersModel.WordData.TimerBoostCount)
                .Parameter("speedup_steps_to_complete",
                    SpeedUpStepsToComplete);
        }

        analytics.LogEvent(analyticsEvent);
    }

    /// <summary>
    /// If the timer is shown while already marked, the cached state is restored first, so both the
    /// logged state and the new cache are the pre-timer one. For example, from menu the first show
    /// logs menu and sets letters_timer, and a second show also logs menu.
    /// </summary>
    private void OnTimerShowHandler()
    {
        if (State == "letters_timer")
            State = preTimerStateCache;
        LogWindowAnalytics("letters_timer_show", State);
        preTimerStateCache = State;
        State = "letters_timer";
    }

    private void OnLetterButtonClickHandler()
    {
        // A letters button click clears the timer marker by restoring the saved state.
        if (State == "letters_timer")
            State = preTimerStateCache;
    }

    private void OnLettersShowHandler()
    {
        LogWindowAnalytics("letters_screen_show", State);
    }

    private void LogLettersSpeedUpFinished()
    {
        LogAnalytics("letters_speedup_finished", null, null);
    }

    private void LogFreeLetterFinished()
    {
        LogAnalytics("free_letter_finished", null, null);
    }

    private void LogWindowAnalytics(string name, string state)
    {
        // The screen state goes into ST3; ST2 stays unset.
        LogAnalytics(name, null, state);
    }

    private void LogCustomizationUnlocked(IBonusData bonusData)
    {
        // Only item bonuses produce an event; other bonus types are ignored.
        var itemBonusData = bonusData as ItemBonusData;
        if (itemBonusData != null)
        {
            customizationAnalytics.LogPresetUnlocked(
                itemBonusData.customizationID,
                "bonus",
                "letters_game");
        }
    }

    #endregion
    }
}
