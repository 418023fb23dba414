/*
 * Adds the reported currency delta to the gameplay total; for example, a total of 10 and a delta
 * of -3 record 7. Outside gameplay, the model ignores the value.
 */
using CalsaLio.Economy.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateGameplayStatisticsCurrencyCommand : HCommand {
        [Inject]
        private SoftCurrencyUpdateData updateData;
        [Inject]
        private IGameplayStatistics gameplayStatistics;

        public override void Execute()
        {
	        gameplayStatistics.TryRecordGameplaySoftCurrency(gameplayStatistics.SoftCurrency + updateData.delta);
        }
    }
}
