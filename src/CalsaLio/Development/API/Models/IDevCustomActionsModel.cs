/*
 * Registers named actions for development tools, optionally with a category and a priority, and
 * removes them again by the same name.
 */
using UnityEngine.Events;

namespace CalsaLio.Development.API.Models
{
    public interface IDevCustomActionsModel
    {
        void AddCustomAction(string name, UnityAction action);

        void AddCustomAction(string name, UnityAction action, string category);
        
        void AddCustomAction(string name, UnityAction action, string category, int priority);

        void RemoveCustomAction(string name);
    }
}
