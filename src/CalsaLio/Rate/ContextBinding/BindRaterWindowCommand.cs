/*
 * Wires the rate window. GameEndSignal is bound to ShowRateWindowCommand, and each of the three
 * window buttons gets several mediators that all react to the same click: its own action, a click
 * sound, closing the window, and an analytics log of the choice. Both vote buttons therefore also
 * close the window, and the close button only closes and logs.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Rate.API;
using CalsaLio.Rate.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Strange.Extensions;
using CalsaLio.Windows;

namespace CalsaLio.Rate.ContextBinding
{
    public class BindRaterWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            commandBinder.TryBind<GameEndSignal>().To<ShowRateWindowCommand>();
            
            mediationBinder
                .BindView<UpVoteButton>()
                .ToMediator<UpVoteButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<UpVoteButtonAnalyticsMediator>();

            mediationBinder
                .BindView<DownVoteButton>()
                .ToMediator<DownVoteButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<DownVoteButtonAnalyticsMediator>();
            
            mediationBinder
                .BindView<CloseRateWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseRateWindowAnalyticsMediator>();
            
        }
    }
}
