using System;
using SRDebugger.Internal;
using UnityEngine;

namespace SRDebugger.Services
{
    /// <summary>
    /// Pins options onto the game screen.
    /// </summary>
    public interface IPinnedUIService
    {
        /// <summary>
        /// bool is true when pinned and false when unpinned.
        /// </summary>
        event Action<OptionDefinition, bool> OptionPinStateChanged;

        event Action<RectTransform> OptionsCanvasCreated;

        /// <summary>
        /// Gets or sets a value indicating whether this is the profiler pinned.
        /// </summary>
        /// <value><c>true</c> if this is the profiler pinned; otherwise, <c>false</c>.</value>
        bool IsProfilerPinned { get; set; }

        /// <summary>
        /// order -1 means no explicit position.
        /// </summary>
        void Pin(OptionDefinition option, int order = -1);

        void Unpin(OptionDefinition option);

        /// <summary>
        /// Removes every pinned option.
        /// </summary>
        void UnpinAll();

        /// <summary>
        /// Determine if an option definition has been pinned
        /// </summary>
        bool HasPinned(OptionDefinition option);
    }
}
