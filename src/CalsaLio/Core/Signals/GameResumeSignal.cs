using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    /// <summary>
    /// Dispatched when gameplay resumes after a pause.
    /// </summary>
    public class GameResumeSignal : HSignal
    {
    }
}
