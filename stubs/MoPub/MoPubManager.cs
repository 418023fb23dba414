// Stand-in for the MoPub Unity SDK's `MoPubManager` callbacks: the static events the SDK raises. Only the
// MoPub stand-in raises them (see MoPub.cs for when); each is printed as "[MoPub] event <name> ...".
// Handlers belong to one game session: when Engine.Reset has run, they are dropped.
using System;
using System.Reflection;

public static class MoPubManager
{
    private static Action<string> sdkInitializedEvent;

    public static event Action<string> OnSdkInitializedEvent
    {
        add => Add(ref sdkInitializedEvent, value);
        remove => sdkInitializedEvent -= value;
    }

    private static Action<MoPub.Consent.Status, MoPub.Consent.Status, bool> consentStatusChangedEvent;

    public static event Action<MoPub.Consent.Status, MoPub.Consent.Status, bool> OnConsentStatusChangedEvent
    {
        add => Add(ref consentStatusChangedEvent, value);
        remove => consentStatusChangedEvent -= value;
    }

    // Banners: loaded (ad unit, height in pixels), failed (ad unit, error), clicked.
    private static Action<string, float> adLoadedEvent;

    public static event Action<string, float> OnAdLoadedEvent
    {
        add => Add(ref adLoadedEvent, value);
        remove => adLoadedEvent -= value;
    }

    private static Action<string, string> adFailedEvent;

    public static event Action<string, string> OnAdFailedEvent
    {
        add => Add(ref adFailedEvent, value);
        remove => adFailedEvent -= value;
    }

    /// <summary>
    /// This stub never raises this event, nor OnInterstitialClickedEvent or
    /// OnRewardedVideoClickedEvent, because no ad is drawn for a player to tap; the SDK raises them
    /// when a player taps an ad.
    /// </summary>
    private static Action<string> adClickedEvent;

    public static event Action<string> OnAdClickedEvent
    {
        add => Add(ref adClickedEvent, value);
        remove => adClickedEvent -= value;
    }

    private static Action<string> interstitialLoadedEvent;

    public static event Action<string> OnInterstitialLoadedEvent
    {
        add => Add(ref interstitialLoadedEvent, value);
        remove => interstitialLoadedEvent -= value;
    }

    private static Action<string, string> interstitialFailedEvent;

    public static event Action<string, string> OnInterstitialFailedEvent
    {
        add => Add(ref interstitialFailedEvent, value);
        remove => interstitialFailedEvent -= value;
    }

    private static Action<string> interstitialShownEvent;

    public static event Action<string> OnInterstitialShownEvent
    {
        add => Add(ref interstitialShownEvent, value);
        remove => interstitialShownEvent -= value;
    }

    private static Action<string> interstitialClickedEvent;

    public static event Action<string> OnInterstitialClickedEvent
    {
        add => Add(ref interstitialClickedEvent, value);
        remove => interstitialClickedEvent -= value;
    }

    private static Action<string> interstitialDismissedEvent;

    public static event Action<string> OnInterstitialDismissedEvent
    {
        add => Add(ref interstitialDismissedEvent, value);
        remove => interstitialDismissedEvent -= value;
    }

    private static Action<string> rewardedVideoLoadedEvent;

    public static event Action<string> OnRewardedVideoLoadedEvent
    {
        add => Add(ref rewardedVideoLoadedEvent, value);
        remove => rewardedVideoLoadedEvent -= value;
    }

    private static Action<string, string> rewardedVideoFailedEvent;

    public static event Action<string, string> OnRewardedVideoFailedEvent
    {
        add => Add(ref rewardedVideoFailedEvent, value);
        remove => rewardedVideoFailedEvent -= value;
    }

    private static Action<string, string> rewardedVideoFailedToPlayEvent;

    public static event Action<string, string> OnRewardedVideoFailedToPlayEvent
    {
        add => Add(ref rewardedVideoFailedToPlayEvent, value);
        remove => rewardedVideoFailedToPlayEvent -= value;
    }

    private static Action<string> rewardedVideoShownEvent;

    public static event Action<string> OnRewardedVideoShownEvent
    {
        add => Add(ref rewardedVideoShownEvent, value);
        remove => rewardedVideoShownEvent -= value;
    }

    private static Action<string> rewardedVideoClickedEvent;

    public static event Action<string> OnRewardedVideoClickedEvent
    {
        add => Add(ref rewardedVideoClickedEvent, value);
        remove => rewardedVideoClickedEvent -= value;
    }

    // (ad unit, reward label, reward amount)
    private static Action<string, string, float> rewardedVideoReceivedRewardEvent;

    public static event Action<string, string, float> OnRewardedVideoReceivedRewardEvent
    {
        add => Add(ref rewardedVideoReceivedRewardEvent, value);
        remove => rewardedVideoReceivedRewardEvent -= value;
    }

    private static Action<string> rewardedVideoClosedEvent;

    public static event Action<string> OnRewardedVideoClosedEvent
    {
        add => Add(ref rewardedVideoClosedEvent, value);
        remove => rewardedVideoClosedEvent -= value;
    }

    internal static void SdkInitialized(string adUnitId)
    {
        Print(nameof(OnSdkInitializedEvent), adUnitId);
        sdkInitializedEvent?.Invoke(adUnitId);
    }

    internal static void ConsentStatusChanged(MoPub.Consent.Status oldStatus, MoPub.Consent.Status newStatus, bool canCollect)
    {
        Print(nameof(OnConsentStatusChangedEvent), oldStatus + " -> " + newStatus + " canCollectPersonalInfo=" + canCollect);
        consentStatusChangedEvent?.Invoke(oldStatus, newStatus, canCollect);
    }

    internal static void AdLoaded(string adUnitId, float heightPx)
    {
        Print(nameof(OnAdLoadedEvent), adUnitId + " height=" + heightPx + "px");
        adLoadedEvent?.Invoke(adUnitId, heightPx);
    }

    internal static void AdFailed(string adUnitId, string error) => Raise(adFailedEvent, nameof(OnAdFailedEvent), adUnitId, error);

    internal static void InterstitialLoaded(string adUnitId) => Raise(interstitialLoadedEvent, nameof(OnInterstitialLoadedEvent), adUnitId);

    internal static void InterstitialFailed(string adUnitId, string error) => Raise(interstitialFailedEvent, nameof(OnInterstitialFailedEvent), adUnitId, error);

    internal static void InterstitialShown(string adUnitId) => Raise(interstitialShownEvent, nameof(OnInterstitialShownEvent), adUnitId);

    internal static void InterstitialDismissed(string adUnitId) => Raise(interstitialDismissedEvent, nameof(OnInterstitialDismissedEvent), adUnitId);

    internal static void RewardedVideoLoaded(string adUnitId) => Raise(rewardedVideoLoadedEvent, nameof(OnRewardedVideoLoadedEvent), adUnitId);

    internal static void RewardedVideoFailed(string adUnitId, string error) => Raise(rewardedVideoFailedEvent, nameof(OnRewardedVideoFailedEvent), adUnitId, error);

    internal static void RewardedVideoFailedToPlay(string adUnitId, string error) => Raise(rewardedVideoFailedToPlayEvent, nameof(OnRewardedVideoFailedToPlayEvent), adUnitId, error);

    internal static void RewardedVideoShown(string adUnitId) => Raise(rewardedVideoShownEvent, nameof(OnRewardedVideoShownEvent), adUnitId);

    internal static void RewardedVideoReceivedReward(string adUnitId, string label, float amount)
    {
        Print(nameof(OnRewardedVideoReceivedRewardEvent), adUnitId + " " + label + " " + amount);
        rewardedVideoReceivedRewardEvent?.Invoke(adUnitId, label, amount);
    }

    internal static void RewardedVideoClosed(string adUnitId) => Raise(rewardedVideoClosedEvent, nameof(OnRewardedVideoClosedEvent), adUnitId);

    // Engine.Reset ran: handlers of the last session are dropped.
    internal static void Forget()
    {
        foreach (var field in typeof(MoPubManager).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
        {
            if (typeof(Delegate).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(null, null);
            }
        }
    }

    // A handler added after an Engine.Reset belongs to the new session: the old session is forgotten first.
    private static void Add<T>(ref T handlers, T value) where T : Delegate
    {
        MoPubClock.Sync();
        handlers = (T)Delegate.Combine(handlers, value);
    }

    private static void Raise(Action<string> handlers, string name, string adUnitId)
    {
        Print(name, adUnitId);
        handlers?.Invoke(adUnitId);
    }

    private static void Raise(Action<string, string> handlers, string name, string adUnitId, string error)
    {
        Print(name, adUnitId + " error=" + error);
        handlers?.Invoke(adUnitId, error);
    }

    private static void Print(string name, string text) => Console.Out.WriteLine("[MoPub] event " + name + " " + text);
}
