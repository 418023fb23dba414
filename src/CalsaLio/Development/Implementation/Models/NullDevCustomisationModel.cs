/*
 * Each AddCustomAction overload chains into the four-argument one, so every add logs exactly one
 * error.
 */
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Models
{
    /// <summary>
    /// Serves production builds: every call only logs an error and registers
    /// nothing.
    /// </summary>
    [UsedImplicitly]
    public class NullDevCustomisationModel : IDevCustomActionsModel, IDevCustomOptionsModel
    {
        public void AddCustomAction(string name, UnityAction action)
        {
            // Passes an empty category and then priority 0, reaching the four-argument overload.
            AddCustomAction(name, action, string.Empty);
        }
        public void AddCustomAction(string name, UnityAction action, string category)
        {
            AddCustomAction(name, action, category, 0);
        }
        public void AddCustomAction(string name, UnityAction action, string category, int priority)
        {
            // The message names AddCustomAction through nameof, so all three overloads log
            // identical text.
            Debug.LogError($"[{nameof(NullDevCustomisationModel)}] {nameof(AddCustomAction)} is not implemented in production builds");
        }
        public void RemoveCustomAction(string name)
        {
            Debug.LogError($"[{nameof(NullDevCustomisationModel)}] {nameof(RemoveCustomAction)} is not implemented in production builds");
        }
        public void AddOptionsContainer(object container)
        {
            Debug.LogError($"[{nameof(NullDevCustomisationModel)}] {nameof(AddOptionsContainer)} is not implemented in production builds");
        }
        public void RemoveOptionsContainer(object container)
        {
            Debug.LogError($"[{nameof(NullDevCustomisationModel)}] {nameof(RemoveOptionsContainer)} is not implemented in production builds");
        }
    }
}
