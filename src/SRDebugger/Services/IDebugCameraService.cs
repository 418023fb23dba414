using UnityEngine;

namespace SRDebugger.Services
{
    /// <summary>
    /// Camera of the debug panel.
    /// </summary>
    public interface IDebugCameraService
    {
        /// <summary>
        /// Gets the camera used to render the debug controls.
        /// </summary>
        /// <value>The camera.</value>
        Camera Camera { get; }
    }
}
