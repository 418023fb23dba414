/*
 * Development-tools facade: adds and removes named custom dev actions and option containers, reads
 * chromakey state and color, and announces chromakey switches to subscribers of
 * OnChromakeyStateSwitched.
 */
using CalsaLio.Development.API.Models;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.framework.api;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HDevelopment
    {
        /// <summary>
        /// Category used when a caller gives none to AddCustomDevAction.
        /// </summary>
        private const string ACTION_CATEGORY_GAME = "Game";

        /// <summary>
        /// Static, so each new HDevelopment overwrites the models used by every existing instance.
        /// The class is not IDisposable, so HApi.Init does not dispose the old one.
        /// </summary>
        private static IDevCustomActionsModel devCustomActionsModel;
        private static IDevCustomOptionsModel devCustomOptionsModel;
        private static IChromakeyModel chromakeyModel;
        
        public HDevelopment(IInstanceProvider instanceProvider)
        {
            devCustomActionsModel = instanceProvider.GetInstance<IDevCustomActionsModel>();
            devCustomOptionsModel = instanceProvider.GetInstance<IDevCustomOptionsModel>();
            chromakeyModel = instanceProvider.GetInstance<IChromakeyModel>();
        }
        
        /// <summary>
        /// Turn chromakey state on/off.
        /// </summary>
        [PublicAPI]
        public event UnityAction<Color, bool> OnChromakeyStateSwitched;
        
        [PublicAPI]
        public void AddCustomDevAction(string name, UnityAction action, string category = ACTION_CATEGORY_GAME)
        {
            devCustomActionsModel.AddCustomAction(name, action, category);
        }
        
        [PublicAPI]
        public void RemoveCustomDevAction(string name)
        {
            devCustomActionsModel.RemoveCustomAction(name);
        }
        
        [PublicAPI]
        public void AddOptionsContainer(object container)
        {
            devCustomOptionsModel.AddOptionsContainer(container);
        }
        
        [PublicAPI]
        public void RemoveOptionsContainer(object container)
        {
            devCustomOptionsModel.RemoveOptionsContainer(container);
        }
        
        [PublicAPI]
        public bool IsChromakeyEnabled()
        {
            return chromakeyModel.IsEnabled;
        }
        
        [PublicAPI]
        public Color GetChromakeyColor()
        {
            return chromakeyModel.Color;
        }
        
        /// <summary>
        /// Does not write to the chromakey model; it only raises the event, so IsChromakeyEnabled
        /// and GetChromakeyColor reflect a change only if something updates the model. Exceptions
        /// raised while dispatching are logged, not rethrown.
        /// </summary>
        [PublicAPI]
        public void SwitchChromakeyState(Color color, bool value)
        {
            try
            {
                OnChromakeyStateSwitched.Dispatch(color, value);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
