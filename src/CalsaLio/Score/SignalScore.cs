/*
 * Score signals: the current and best signals carry the new int value, while UpdateBestScoreSignal
 * carries no value.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class OnCurrentScoreChangeSignal : HSignal<int>
    {
    }
    
    public class OnBestScoreChangeSignal : HSignal<int>
    {
    }
    
    public class UpdateBestScoreSignal : HSignal
    {
        
    }
}
