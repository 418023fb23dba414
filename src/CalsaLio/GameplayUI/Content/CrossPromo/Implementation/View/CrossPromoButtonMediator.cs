/*
 * Connects the cross-promo button to the model and the show/hide signals. canShow records whether
 * the show signal was the last one received. The button appears, or refreshes its icon, only when
 * canShow is set and the model is ready, whether that comes from the show signal or a later icon
 * load. Hiding or clicking slides or deactivates the button and marks the promo watched, which
 * makes the model advance to another game.
 */
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View
{
  public class CrossPromoButtonMediator : HButtonMediator<CrossPromoButton>
  {
    private bool canShow;

    [Inject]
    private ICrossPromo crossPromo;

    [Inject]
    private HideCrossPromoSignal hideCrossPromoSignal;

    [Inject]
    private ShowCrossPromoSignal showCrossPromoSignal;

    public override void OnRegister()
    {
      base.OnRegister();
      crossPromo.OnLoaded += OnLoaded;
      hideCrossPromoSignal.AddListener(OnHideSignal);
      showCrossPromoSignal.AddListener(OnShowSignal);
    }

    private void Start()
    {
      // Hides the view on startup unless a show signal arrived before Start.
      if (!canShow)
      {
        View.Hide(0, true);
      }
    }

    private void OnShowSignal()
    {
      canShow = true;
      TryShowPromo();
    }

    private void OnHideSignal()
    {
      canShow = false;
      // DisableView runs only after the slide-out animation finishes.
      View.SlideOut(DisableView);
    }

    private void DisableView()
    {
      // The view is marked watched only if it was actually visible, so repeated hide signals do
      // not skip games.
      if (View.IsActive())
      {
        View.Hide(0, true);
        crossPromo.SetWatched();
      }
    }

    private void TryShowPromo()
    {
      if (crossPromo.IsReady())
      {
        // Covers an icon that loaded before the show signal, since its OnLoaded event was not
        // acted on then.
        OnLoaded(crossPromo.GameData);
      }
    }

    private void OnLoaded(CrossPromoGame promoteGame)
    {
      if (!IsViewReady())
      {
        return;
      }

      View.ChangePromotedGame(promoteGame.IconSprite, promoteGame.BundleId);
      View.SetToOrigin();
      View.Show(0, true);
      View.SlideIn();
    }

    private bool IsViewReady() => canShow && crossPromo.IsReady();

    public override void OnRemove()
    {
      base.OnRemove();
      crossPromo.OnLoaded -= OnLoaded;
      hideCrossPromoSignal.RemoveListener(OnHideSignal);
      showCrossPromoSignal.RemoveListener(OnShowSignal);
    }

    protected override void OnClick()
    {
      View.StopShake();
      var url = crossPromo.GameData.PromotedUrl;
      // The view is disabled right after the URL opens, so the next game is chosen.
      Application.OpenURL(url);
      DisableView();
    }
  }
}
