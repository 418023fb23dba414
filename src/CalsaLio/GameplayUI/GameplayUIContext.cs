/*
 * Builds the gameplay UI injection context. It maps util and content views to their mediators, and
 * each content button also gets a sound mediator. When the bindings signal fires, the bind
 * commands run in order. The later post-bindings signal runs the init commands, so InitCrossPromo
 * finds the ICrossPromoSetup that BindCrossPromo registered.
 */
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Content;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.GameplayUI.Content.CrossPromo.ContextBinding;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.GameplayUI.TopBar.Score;
using CalsaLio.GameplayUI.Utils;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Rate.ContextBinding;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
  public class GameplayUIContext : HContext
  {
    public GameplayUIContext(MonoBehaviour view) : base(view) { }

    protected override void mapBindings()
    {
      Debug.Log("[GameplayUIContext] mapBindings()");
      // UI Util

      mediationBinder.BindView<UIColor>().ToMediator<UIColorMediator>();
      mediationBinder.BindView<UISprite>().ToMediator<UISpriteMediator>();

      // Both visibility view types are served by the same mediator.
      mediationBinder.BindView<GameplayUIVisibility>().ToMediator<GameplayUIVisibilityMediator>();
      mediationBinder.BindView<GameplayUIButtonVisibility>().ToMediator<GameplayUIVisibilityMediator>();


      // Content

      mediationBinder.BindView<ContinueButton>().ToMediator<ContinueButtonMediator>()
        .ToMediator<HButtonSoundMediator>();

      mediationBinder.BindView<QuitButton>().ToMediator<QuitButtonMediator>().ToMediator<HButtonSoundMediator>();

      mediationBinder.BindView<RestartButton>().ToMediator<RestartButtonMediator>().ToMediator<HButtonSoundMediator>();

      mediationBinder.BindView<ResumeButton>().ToMediator<ResumeButtonMediator>().ToMediator<HButtonSoundMediator>();

      mediationBinder.BindView<SkipContinueButton>().ToMediator<SkipContinueButtonMediator>()
        .ToMediator<HButtonSoundMediator>();

      // InSequence keeps the listed order, which BindCrossPromoAnalytics relies on because it
      // extends the CrossPromoButton binding created by BindCrossPromo.
      commandBinder.Bind<HMapContextBindingsSignal>()
        .To<BindBottomBarCommand>()
        .To<BindScoreViewsCommand>()
        .To<BindCurrencyViewsCommand>()
        .To<BindRaterCommand>()
        .To<BindCrossPromo>()
        .To<BindCrossPromoAnalytics>()
        .To<BindFittingForBannerCommand>()
        .To<BindLettersUICommand>()
        .To<BindRaterCommand>()
        .To<BindTopBarCommand>()
        .To<BindChallengesUICommand>()
        .To<BindGameplayUIAnalyticsCommand>()
        .InSequence();

      // These run after all bindings above, so injected models and signals already exist.
      commandBinder.Bind<HPostContextBindingsSignal>()
        .To<Analytics.Commands.InitGameStateAnalyticsCommand>()
        .To<Analytics.Commands.InitContinueAnalyticsCommand>()
        .To<InitCrossPromo>()
        .InSequence();
    }
  }
}
