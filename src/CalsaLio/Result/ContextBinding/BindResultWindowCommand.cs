/*
 * Wires up the result screen: the game-end signal runs ShowResultWindowCommand, and the result
 * window and its buttons get their mediators.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.GameplayUI.Content;
using CalsaLio.Result.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Strange.Extensions;
using CalsaLio.Windows;

namespace CalsaLio.Result.ContextBinding
{
    public class BindResultWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            commandBinder.TryBind<GameEndSignal>().To<ShowResultWindowCommand>();

            mediationBinder.BindView<ResultWindow>().ToMediator<ResultWindowMediator>();

            // The collect button is bound to four mediators at once, and all of them attach to the
            // same view instance.
            mediationBinder.BindView<ResultCollectButton>().ToMediator<CloseWindowButtonMediator>().ToMediator<RestartButtonMediator>().ToMediator<ResultCollectButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
            
            mediationBinder.BindView<CurrencyBonusButton>().ToMediator<CurrencyBonusMediator>().ToMediator<HButtonSoundMediator>();
        }
    }
}
