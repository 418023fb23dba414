/*
 * Cross-promo source: a readiness check, a loaded-game event, the game data, and a way to mark it
 * as watched.
 */
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Content.CrossPromo.API
{
    public interface ICrossPromo
    {
        event UnityAction<CrossPromoGame> OnLoaded;

        bool IsReady();

        CrossPromoGame GameData { get; }

        void SetWatched();
    }
}
