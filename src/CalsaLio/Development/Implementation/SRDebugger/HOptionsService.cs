/*
 * Extends SRDebugger's options service so that named actions can be added to and removed from the
 * debug panel. Each action is kept in a local list as well as registered with the base service, so
 * removal by name can pass the exact definitions that were added.
 */
using System.Collections.Generic;
using CalsaLio.Development.API.Models;
using SRDebugger.Internal;
using SRDebugger.Services.Implementation;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.SRDebugger
{
    /// <summary>
    /// The debug panel's options: containers plus named actions, which are listed by category and
    /// sort priority.
    /// </summary>
    public class HOptionsService : OptionsServiceImpl, IHOptionsService
    {
        private const string DEFAULT_CATEGORY = "Default";

        private readonly List<OptionDefinition> actions = new List<OptionDefinition>();

        /// <summary>
        /// The shorter overloads default the category to "Default" and the sort priority to 0.
        /// </summary>
        public void AddActionOption(string name, UnityAction action) => AddActionOption(name, action, DEFAULT_CATEGORY);

        public void AddActionOption(string name, UnityAction action, string category) => AddActionOption(name, action, category, 0);

        public void AddActionOption(string name, UnityAction action, string category, int sortPriority)
        {
            var option = OptionDefinition.FromMethod(name, action.Invoke, category, sortPriority);
            actions.Add(option);
            AddOption(option);
        }

        /// <summary>
        /// Removes every action with that name.
        /// </summary>
        public void RemoveActionOption(string name)
        {
            // FindAll copies the matches first, so the list can change inside the loop; an unknown
            // name removes nothing.
            foreach (var option in actions.FindAll(x => x.Name == name))
            {
                actions.Remove(option);
                RemoveOption(option);
            }
        }

        public void RemoveAllOptions()
        {
            actions.Clear();
            Clear();
        }
    }
}
