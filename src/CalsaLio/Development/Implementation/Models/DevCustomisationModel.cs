/*
 * Serves both development model interfaces by forwarding each call unchanged to the injected
 * options service. Custom actions become action options, and options containers are added or
 * removed as given. Each overload passes on only the arguments it received, so category and
 * priority fall back to the options service's own handling.
 */
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Models
{
    [UsedImplicitly]
    public class DevCustomisationModel : IDevCustomActionsModel, IDevCustomOptionsModel
    {
        [Inject] private IHOptionsService optionsService;

        public void AddCustomAction(string name, UnityAction action)
        {
            optionsService.AddActionOption(name, action);
        }
        public void AddCustomAction(string name, UnityAction action, string category)
        {
            optionsService.AddActionOption(name, action, category);
        }
        public void AddCustomAction(string name, UnityAction action, string category, int priority)
        {
            optionsService.AddActionOption(name, action, category, priority);
        }
        /// <summary>
        /// Actions are removed by name alone, without a category.
        /// </summary>
        public void RemoveCustomAction(string name)
        {
            optionsService.RemoveActionOption(name);
        }
        public void AddOptionsContainer(object container)
        {
            optionsService.AddContainer(container);
        }
        public void RemoveOptionsContainer(object container)
        {
            optionsService.RemoveContainer(container);
        }
    }
}
