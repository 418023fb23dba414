/*
 * Describes one promoted game and turns its store ids into a platform-specific promo link. It also
 * loads the game's icon and raises OnLoaded once the sprite arrives. A game is only ready when it
 * has both a link and an icon. LoadSpritesForPromoGame must be called first, because IconSprite
 * stays null until ImageCache calls back.
 */
using System;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Content.CrossPromo.API
{
  [Serializable]
  public class CrossPromoGame
  {
    [SerializeField] private string bundleId;
    [SerializeField] private string iOSAppID;
    [SerializeField] private string iconUrl;

    /// <summary>
    /// Slot 0 receives the platform store id and slot 1 receives GameName.FromBundleID.
    /// </summary>
    private const string APPSFLYER_PROMO_LINK_TEMPLATE = "https://app.appsflyer.com/{0}?pid=Dorrania_{1}";

    public Sprite IconSprite { get; private set; }

    public event UnityAction<CrossPromoGame> OnLoaded;

    public string BundleId => bundleId;

    /// <summary>
    /// This is recomputed on every read, so it follows the current platform and is empty on any
    /// platform other than Android or iPhone.
    /// </summary>
    public string PromotedUrl => GetStoreUrl();

    public bool IsReady()
    {
      return PromotedUrl.IsNotEmpty() && IconSprite != null;
    }

    public void LoadSpritesForPromoGame()
    {
      // With no link or no icon URL, nothing is loaded, so the game never becomes ready.
      if (PromotedUrl.IsNullOrEmpty() || iconUrl.IsNullOrEmpty())
      {
        return;
      }

      ImageCache.Load(iconUrl, PromoIconLoaded);
    }

    private void PromoIconLoaded(Sprite sprite)
    {
      IconSprite = sprite;
      // The model listens here through its GameData setter and re-dispatches to the mediator.
      OnLoaded.Dispatch(this);
    }

    private string GetStoreUrl()
    {
      var storeId = GetCurrentPlatformStoreId();
      if (storeId.IsNotEmpty())
      {
        return string.Format(APPSFLYER_PROMO_LINK_TEMPLATE, storeId, GameName.FromBundleID);
      }

      return string.Empty;
    }

    private string GetCurrentPlatformStoreId()
    {
      var result = string.Empty;

      if (ApplicationUtil.Platform == RuntimePlatform.Android)
      {
        result = bundleId;
      }
      else if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
      {
        result = GetIOSAppID();
      }

      return result;
    }

    private string GetIOSAppID()
    {
      if (iOSAppID.IsNullOrEmpty())
      {
        return string.Empty;
      }

      // Either form is accepted, so both "123" and "id123" give "id123".
      if (iOSAppID.StartsWith("id"))
      {
        return iOSAppID;
      }

      return "id" + iOSAppID;
    }
  }
}
