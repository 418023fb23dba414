/*
 * Continue timer: TryStartTimer reports whether it started, Continue, Skip, StopTimer and Reset
 * act on the timer, IsOn shows its state, and signals mark start, update and completion.
 */
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public interface IContinueTimerModel
    {
        OnContinueStartSignal OnStart { get; }
        OnContinueUpdateSignal OnUpdate { get; }
        OnContinueCompleteSignal OnComplete { get; }

        void Init();
        bool IsOn { get; }

        bool TryStartTimer();
        
        void StopTimer();
        
        void Continue();

        void Skip();

        void Reset();
    }
}
