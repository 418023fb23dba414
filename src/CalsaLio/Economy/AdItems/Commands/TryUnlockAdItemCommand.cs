/*
 * Handles an ad result. Only a finished ad in the ad item placement asks the ad items model to
 * unlock its current item; any other placement or result is ignored.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.API;
using CalsaLio.Economy.API;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.AdItems.Commands
{
    public class TryUnlockAdItemCommand : HCommand
    {
        [Inject] private AdResultData resultData;
        [Inject] private IAdItemsModel adItemsModel;

        public override void Execute()
        {
            if (resultData.placement == AdPlacement.AdItem && resultData.result == AdResult.Finished)
            {
                adItemsModel.TryUnlockCurrentItem(false);
            }
        }
    }
}
