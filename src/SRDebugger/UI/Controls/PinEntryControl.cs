#pragma warning disable 414

namespace SRDebugger.UI.Controls
{
    using System.Collections.Generic;
    using Internal;
    using SRF;
    using UnityEngine;
    using UnityEngine.UI;


    /// <summary>
    /// Callback handler for the PIN entry control.
    /// </summary>
    /// <param name="result">The PIN digits that were entered.</param>
    /// <param name="didCancel">Did the user cancel entry.</param>
    public delegate void PinEntryControlCallback(IList<int> result, bool didCancel);
}
