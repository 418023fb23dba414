/*
 * Logs the "later" analytics event when the rate window is closed without voting.
 */
namespace CalsaLio.Rate.Implementation
{
    public class CloseRateWindowAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("later");
        }
    }
}
