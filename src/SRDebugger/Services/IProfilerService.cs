namespace SRDebugger.Services
{
    /// <summary>
    /// Contains profiling information relating to one frame.
    /// </summary>
    public struct ProfilerFrame
    {
        /// <summary>
        /// Total time to render this frame.
        /// </summary>
        public double FrameTime;

        /// <summary>
        /// Time spent rendering this frame.
        /// </summary>
        public double RenderTime;

        /// <summary>
        /// Time spent on user game update logic during this frame.
        /// </summary>
        public double UpdateTime;

        /// <summary>
        /// Time spent doing other things, such as garbage collection or allocating memory.
        /// </summary>
        public double OtherTime;
    }

    /// <summary>
    /// Frame timings.
    /// </summary>
    public interface IProfilerService
    {
        /// <summary>
        /// Gets the average frame time, in seconds
        /// </summary>
        float AverageFrameTime { get; }

        /// <summary>
        /// Gets the time that the last frame ran in seconds
        /// </summary>
        float LastFrameTime { get; }

        /// <summary>
        /// Recent frames kept in a fixed-size buffer, oldest dropped first.
        /// </summary>
        CircularBuffer<ProfilerFrame> FrameBuffer { get; }
    }
}
