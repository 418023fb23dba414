using CalsaLio.Ads.Implementation.Mediators;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;
using JetBrains.Annotations;

namespace CalsaLio.Ads.ContextBinding
{
    /// <summary>
    /// One mediator type is attached to three different view types.
    /// </summary>
    public class BindFittingForBannerCommand : HBindCommand
    {
        [UsedImplicitly]
        public override void Execute()
        {
            mediationBinder.BindView<VerticalPositionChanger>().ToMediator<FittingPositionForBannerMediator>();
            mediationBinder.BindView<HeightChanger>().ToMediator<FittingPositionForBannerMediator>();
            mediationBinder.BindView<LayoutMinHeightChanger>().ToMediator<FittingPositionForBannerMediator>();
        }
    }
}
