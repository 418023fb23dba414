/*
 * Chooses which promoted game to show and forwards its icon-loaded event. Setup stores the config,
 * and each call to Setup or SetWatched picks a game when promotion is enabled. The first pick is
 * the list's first entry. Later picks step forward with wrap-around and skip the running app's own
 * bundle id. The chosen game then starts loading its icon.
 */
using System.Linq;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models
{
  [UsedImplicitly]
  public class CrossPromoModel : ICrossPromo, ICrossPromoSetup
  {
    private CrossPromoConfig crossPromoConfig;
    private CrossPromoGame promoGameData;

    public CrossPromoGame GameData
    {
      get => promoGameData;
      // Swapping games moves the OnLoaded subscription, so only the current game's icon load is
      // forwarded, and setting null drops it.
      private set
      {
        if (promoGameData != null)
        {
          promoGameData.OnLoaded -= OnIconLoaded;
        }

        promoGameData = value;

        if (promoGameData != null)
        {
          promoGameData.OnLoaded += OnIconLoaded;
        }
      }
    }

    public event UnityAction<CrossPromoGame> OnLoaded;

    public bool IsReady() => GameData != null && GameData.IsReady();

    private void OnIconLoaded(CrossPromoGame game)
    {
      OnLoaded.Dispatch(game);
    }

    public void Setup(CrossPromoConfig config)
    {
      crossPromoConfig = config;
      ChooseAndPrepareGame();
    }

    private void ChooseAndPrepareGame()
    {
      // When disabled, nothing changes and the previously chosen game, if any, is kept.
      if (crossPromoConfig.IsEnabled)
      {
        ChooseGame();
        PrepareGame();
      }
    }

    private void ChooseGame()
    {
      if (GameData == null)
      {
        // The first pick does not check against Application.identifier.
        GameData = crossPromoConfig.Games.FirstOrDefault();
      }
      else
      {
        GameData = GetNextGame();
      }
    }

    private void PrepareGame()
    {
      if (GameData != null)
      {
        GameData.LoadSpritesForPromoGame();
      }
      else
      {
        // GameData can be null here because the list is empty or its only game is this app.
        Debug.LogWarning("CrossPromo Game missing");
      }
    }

    private CrossPromoGame GetNextGame()
    {
      var games = crossPromoConfig.Games;
      if (games.Count == 0)
      {
        return null;
      }

      var maxIndex = games.Count - 1;
      // This is -1 when the current game is no longer in the list, for example after a new config,
      // and NextIndex then restarts at 0.
      var currentIndex = games.IndexOf(GameData);
      currentIndex = NextIndex(currentIndex, maxIndex);

      // Example: with three games and the current one at index 2, the index wraps to 0. If
      // games[0] is this app, the result is index 1.
      if (games[currentIndex].BundleId == Application.identifier)
      {
        if (games.Count == 1)
        {
          return null;
        }

        currentIndex = NextIndex(currentIndex, maxIndex);
      }

      return games[currentIndex];
    }

    private static int NextIndex(int index, int maxIndex)
    {
      // Wraps after the last index and also maps -1 to 0.
      if (index == maxIndex || index == -1)
      {
        index = 0;
      }
      else
      {
        index++;
      }

      return index;
    }

    /// <summary>
    /// Called after the promo is dismissed or clicked, and advances to the next game.
    /// </summary>
    public void SetWatched()
    {
      ChooseAndPrepareGame();
    }
  }
}
