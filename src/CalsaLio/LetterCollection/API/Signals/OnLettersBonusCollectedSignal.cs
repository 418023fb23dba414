/*
 * Signal carrying bonus data, routed by the letters binding to OpenLetterBonusWindowCommand.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    public class OnLettersBonusCollectedSignal : HSignal<IBonusData>
    {
        public OnLettersBonusCollectedSignal() { }
    }
}
