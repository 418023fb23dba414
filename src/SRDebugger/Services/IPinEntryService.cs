using System;
using System.Collections.Generic;

namespace SRDebugger.Services
{    
    /// <summary>
    /// Callback handler for <see cref="IPinEntryService.ShowPinEntry"/>
    /// </summary>
    /// <param name="validPinEntered">Was a valid PIN entered. The PIN can be invalid if the user cancels entry.</param>
    public delegate void PinEntryCompleteCallback(bool validPinEntered);


    /// <summary>
    /// Displays a draggable keypad for entering a PIN combination
    /// </summary>
    public interface IPinEntryService
    {
        /// <summary>
        /// Check if the keypad is showing.
        /// </summary>
        bool IsShowingKeypad { get; }


        /// <summary>
        /// Display a message, and show the keypad. Once the user enters a PIN (or exits) the callback is invoked
        /// </summary>
        /// <param name="requiredPin">List of numbers required to pass validation</param>
        /// <param name="message">Message to display to user</param>
        /// <param name="callback">Completion handler</param>
        /// <param name="allowCancel">If enabled, show cancel button</param>
        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback, bool allowCancel = true);

        /// <summary>
        /// Display a message, and show the keypad. Once the user enters a PIN (or exits) the callback is invoked
        /// </summary>
        /// <param name="requiredPin">List of numbers required to pass validation</param>
        /// <param name="message">Message to display to user</param>
        /// <param name="callback">Completion handler</param>
        /// <param name="blockInput">Deprecated and ignored.</param>
        /// <param name="allowCancel">If enabled, show cancel button</param>
        [Obsolete("blockInput param is deprecated (and ignored), please use overload without it.")]
        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback, bool blockInput, bool allowCancel);
    }
}
