/*
 * Base for commands that each add developer actions. Execute calls the subclass's AddCommand,
 * which uses the AddCustomAction helpers to forward a name, a callback and an optional category
 * and priority to the injected custom actions model.
 */
using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Commands
{
    public abstract class DevActionCommand : HCommand
    {
        [Inject] protected IDevCustomActionsModel customActionsModel;

        public override void Execute()
        {
            AddCommand();
        }

        /// <summary>
        /// Implementations register their actions here; it runs once per Execute.
        /// </summary>
        protected abstract void AddCommand();

        protected void AddCustomAction(string name, UnityAction action)
        {
            customActionsModel.AddCustomAction(name, action);
        }
        protected void AddCustomAction(string name, UnityAction action, string category)
        {
            customActionsModel.AddCustomAction(name, action, category);
        }
        protected void AddCustomAction(string name, UnityAction action, string category, int priority)
        {
            customActionsModel.AddCustomAction(name, action, category, priority);
        }
    }
}
