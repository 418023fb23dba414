/*
 * Signal types for the ads module, each fixing only its payload type. BannerShowSignal carries a
 * float alongside its AdShowData, and ShowCustomAdSignal carries the callback that
 * ShowCustomAdCommand invokes with the reward flag.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Ads.API.Signals
{
    public class BannerShowSignal : HSignal<AdShowData, float>
    {
    }

    public class BannerHideSignal : HSignal
    {
    }

    public class BannerClickSignal : HSignal<AdShowData>
    {
    }

    public class OnAdClickSignal : HSignal<AdShowData>
    {
    }

    public class OnAdCompleteSignal : HSignal<AdResultData>
    {
    }

    public class OnAdShowSignal : HSignal<AdShowData>
    {
    }

    public class ShowCustomAdSignal : HSignal<UnityAction<bool>>
    {
    }
}
