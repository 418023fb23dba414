/*
 * Extends SRDebugger's IOptionsService with named action options that take an optional category
 * and sort priority, removal by name, and clearing of every option.
 */
using SRDebugger.Services;
using UnityEngine.Events;

namespace CalsaLio.Development.API.Models
{
    public interface IHOptionsService : IOptionsService
    {
        void AddActionOption(string name, UnityAction action);

        void AddActionOption(string name, UnityAction action, string category);

        void AddActionOption(string name, UnityAction action, string category, int sortPriority);

        void RemoveActionOption(string name);

        void RemoveAllOptions();
    }
}
