/*
 * Signal carrying the current word, dispatched after WordData accepts a claim.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Signals
{
    public class OnWordClaimedSignal : HSignal<string>
    {
        
    }
}
