// Stand-in for the MoPub Unity SDK's static `MoPub` class (ads). Nothing is fetched: an ad unit requested
// loads on the next frame; a rewarded video shown raises Shown on the next frame, then, 1 s of unscaled
// game time later, ReceivedReward and Closed (watched to the end); an interstitial shown raises Shown, then
// Dismissed 1 s later; a banner requested loads on the next frame and reports its height in pixels of the
// stand-in screen (dp x Screen.dpi / 160). A request for an empty ad unit id fails. Every call and every
// event is printed as one line "[MoPub] ...". Events are raised through MoPubManager.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPub
{
    public const float ShowSeconds = 1f;

    public enum LogLevel
    {
        Info = 30,
        None = 70
    }

    public enum AdPosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        Centered,
        BottomLeft,
        BottomCenter
    }

    public enum MaxAdSize
    {
        Width300Height50,
        Width300Height250,
        Width320Height50,
        Width336Height280,
        Width728Height90,
        Width970Height90,
        Width970Height250,
        ScreenWidthHeight50,
        ScreenWidthHeight90,
        ScreenWidthHeight250,
        ScreenWidthHeight280
    }

    public struct Reward
    {
        public string Label;
        public int Amount;

        public override string ToString() => Label + " " + Amount;
    }

    public class SdkConfiguration
    {
        public string AdUnitId;
        public LogLevel LogLevel = LogLevel.None;
    }

    public static class Consent
    {
        public enum Status
        {
            Unknown,
            Denied,
            DoNotTrack,
            PotentialWhitelist,
            Consented
        }
    }

    // Consent as a whitelisted partner grants or revokes it.
    public static class PartnerApi
    {
        public static void GrantConsent() => SetConsent(Consent.Status.Consented, "PartnerApi.GrantConsent");

        public static void RevokeConsent() => SetConsent(Consent.Status.Denied, "PartnerApi.RevokeConsent");
    }

    /// <summary>
    /// Every rewarded video here grants this one fixed reward, "reward" 1, while the real SDK
    /// reports the reward that the ad network sends.
    /// </summary>
    private static readonly Reward DefaultReward = new Reward { Label = "reward", Amount = 1 };
    private static readonly HashSet<string> loadingRewarded = new HashSet<string>();
    private static readonly HashSet<string> loadedRewarded = new HashSet<string>();
    private static readonly HashSet<string> loadingInterstitials = new HashSet<string>();
    private static readonly HashSet<string> loadedInterstitials = new HashSet<string>();
    // Banner ad units requested and not destroyed.
    private static readonly HashSet<string> banners = new HashSet<string>();

    public static bool IsSdkInitialized { get; private set; }

    public static Consent.Status CurrentConsentStatus { get; private set; }

    public static bool CanCollectPersonalInfo => CurrentConsentStatus == Consent.Status.Consented;

    public static void InitializeSdk(SdkConfiguration sdkConfiguration)
    {
        var adUnitId = sdkConfiguration?.AdUnitId;
        Call("InitializeSdk adUnitId=" + adUnitId + " logLevel=" + sdkConfiguration?.LogLevel);
        MoPubClock.After(0f, () =>
        {
            IsSdkInitialized = true;
            MoPubManager.SdkInitialized(adUnitId);
        });
    }

    public static void LoadRewardedVideoPluginsForAdUnits(string[] adUnitIds) => Call("LoadRewardedVideoPluginsForAdUnits " + Join(adUnitIds));

    public static void LoadInterstitialPluginsForAdUnits(string[] adUnitIds) => Call("LoadInterstitialPluginsForAdUnits " + Join(adUnitIds));

    // ---- rewarded video ----

    public static void RequestRewardedVideo(string adUnitId)
    {
        Call("RequestRewardedVideo " + adUnitId);
        Load(adUnitId, loadingRewarded, loadedRewarded, MoPubManager.RewardedVideoLoaded, MoPubManager.RewardedVideoFailed);
    }

    public static void ShowRewardedVideo(string adUnitId)
    {
        Call("ShowRewardedVideo " + adUnitId);
        if (!loadedRewarded.Remove(adUnitId ?? ""))
        {
            MoPubClock.After(0f, () => MoPubManager.RewardedVideoFailedToPlay(adUnitId, "no ad loaded"));
            return;
        }
        MoPubClock.After(0f, () =>
        {
            MoPubManager.RewardedVideoShown(adUnitId);
            MoPubClock.After(ShowSeconds, () =>
            {
                MoPubManager.RewardedVideoReceivedReward(adUnitId, DefaultReward.Label, DefaultReward.Amount);
                MoPubManager.RewardedVideoClosed(adUnitId);
            });
        });
    }

    // ---- interstitial ----

    public static void RequestInterstitialAd(string adUnitId)
    {
        Call("RequestInterstitialAd " + adUnitId);
        Load(adUnitId, loadingInterstitials, loadedInterstitials, MoPubManager.InterstitialLoaded, MoPubManager.InterstitialFailed);
    }

    public static void ShowInterstitialAd(string adUnitId)
    {
        Call("ShowInterstitialAd " + adUnitId);
        if (!loadedInterstitials.Remove(adUnitId ?? ""))
        {
            MoPubClock.After(0f, () => MoPubManager.InterstitialFailed(adUnitId, "no ad loaded"));
            return;
        }
        MoPubClock.After(0f, () =>
        {
            MoPubManager.InterstitialShown(adUnitId);
            MoPubClock.After(ShowSeconds, () => MoPubManager.InterstitialDismissed(adUnitId));
        });
    }

    // ---- banner ----

    public static void RequestBanner(string adUnitId, AdPosition position, MaxAdSize maxAdSize = MaxAdSize.Width320Height50)
    {
        Call("RequestBanner " + adUnitId + " " + position + " " + maxAdSize);
        RequestBanner(adUnitId, HeightDp(maxAdSize));
    }

    public static void DestroyBanner(string adUnitId)
    {
        Call("DestroyBanner " + adUnitId);
        banners.Remove(adUnitId ?? "");
    }

    // ---- stand-in internals ----

    // Engine.Reset ran: a new game session starts with an uninitialised SDK.
    internal static void Forget()
    {
        MoPubManager.Forget();
        IsSdkInitialized = false;
        CurrentConsentStatus = Consent.Status.Unknown;
        loadingRewarded.Clear();
        loadedRewarded.Clear();
        loadingInterstitials.Clear();
        loadedInterstitials.Clear();
        banners.Clear();
    }

    private static void SetConsent(Consent.Status status, string call)
    {
        Call(call);
        var old = CurrentConsentStatus;
        CurrentConsentStatus = status;
        if (old != status)
        {
            MoPubManager.ConsentStatusChanged(old, status, CanCollectPersonalInfo);
        }
    }

    // One load per ad unit at a time; an ad unit already loaded stays loaded.
    private static void Load(string adUnitId, HashSet<string> loading, HashSet<string> loaded,
        Action<string> onLoaded, Action<string, string> onFailed)
    {
        if (string.IsNullOrEmpty(adUnitId))
        {
            MoPubClock.After(0f, () => onFailed(adUnitId, "invalid ad unit id"));
            return;
        }
        if (!loading.Add(adUnitId))
        {
            return;
        }
        MoPubClock.After(0f, () =>
        {
            if (loading.Remove(adUnitId))
            {
                loaded.Add(adUnitId);
                onLoaded(adUnitId);
            }
        });
    }

    private static void RequestBanner(string adUnitId, float heightDp)
    {
        if (string.IsNullOrEmpty(adUnitId))
        {
            MoPubClock.After(0f, () => MoPubManager.AdFailed(adUnitId, "invalid ad unit id"));
            return;
        }
        banners.Add(adUnitId);
        MoPubClock.After(0f, () =>
        {
            if (banners.Contains(adUnitId))
            {
                MoPubManager.AdLoaded(adUnitId, Mathf.Round(heightDp * Screen.dpi / 160f));
            }
        });
    }

    private static float HeightDp(MaxAdSize size)
    {
        switch (size)
        {
            case MaxAdSize.Width300Height250:
            case MaxAdSize.Width970Height250:
            case MaxAdSize.ScreenWidthHeight250:
                return 250f;
            case MaxAdSize.Width336Height280:
            case MaxAdSize.ScreenWidthHeight280:
                return 280f;
            case MaxAdSize.Width728Height90:
            case MaxAdSize.Width970Height90:
            case MaxAdSize.ScreenWidthHeight90:
                return 90f;
            default:
                return 50f;
        }
    }

    private static string Join(string[] ids) => ids == null ? "" : string.Join(",", ids);

    /// <summary>
    /// Each call is printed to standard output whatever LogLevel was passed to InitializeSdk, so
    /// LogLevel.None silences nothing here, unlike the real SDK.
    /// </summary>
    private static void Call(string text)
    {
        MoPubClock.Sync();
        Console.Out.WriteLine("[MoPub] " + text);
    }
}
