/*
 * Economy facade: soft currency and customization items are read and changed through the economy
 * model, and the internal customization-activated signal is relayed as the public
 * OnCustomizationItemActivated event. The constructor subscribes to that signal and Dispose
 * removes the subscription, so a facade replaced by HApi.Init stops raising the event.
 */
using System;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.framework.api;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HEconomy : IDisposable
    {
        private readonly IEconomyModel economyModel;
        private readonly OnCustomizationActivatedSignal onCustomizationActivatedSignal;

        public HEconomy(IInstanceProvider instanceProvider)
        {
            economyModel = instanceProvider.GetInstance<IEconomyModel>();
            onCustomizationActivatedSignal = instanceProvider.GetInstance<OnCustomizationActivatedSignal>();
            onCustomizationActivatedSignal.AddListener(ActivateCustomizationItem);
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IDisposable reference such as the one
        /// HApi.Init uses.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[HEconomy] Dispose");
            
            if(onCustomizationActivatedSignal != null)
                onCustomizationActivatedSignal.RemoveListener(ActivateCustomizationItem);
        }

        /// <summary>
        /// Customization item activation.
        /// </summary>
        [PublicAPI]
        public event UnityAction<CustomizationID> OnCustomizationItemActivated;
        
        [PublicAPI]
        public void AddSoftCurrency(int amount)
        {
            // Added as given; a negative amount lowers the balance.
            economyModel.SoftCurrency += amount;
        }
        
        [PublicAPI]
        public bool TryRemoveSoftCurrency(int amount)
        {
            // Example: with a balance of 100, amount 30 leaves 70 and returns true; amount 150
            // leaves 100 and returns false.
            if (economyModel.SoftCurrency >= amount)
            {
                economyModel.SoftCurrency -= amount;
                return true;
            }
            
            return false;
        }
        
        [PublicAPI]
        public int GetSoftCurrency()
        {
            return economyModel.SoftCurrency;
        }
        
        // CUSTOMIZATION
        
        [PublicAPI]
        public string GetActiveCustomizationItemID(string category)
        {
            return economyModel.GetActiveCustomizationItemID(category);
        }

        [PublicAPI]
        public void UnlockCustomizationItem(CustomizationID id)
        {
            // Checks first so the model's unlock is only called for items not yet unlocked.
            if (!economyModel.IsCustomizationItemUnlocked(id))
            {
                economyModel.UnlockCustomizationItem(id);
            }
        }
        
        [PublicAPI]
        public bool TrySetActiveCustomizationItem(CustomizationID id)
        {
            return economyModel.TrySetActiveCustomizationItem(id);
        }
        
        [PublicAPI]
        public bool IsCustomizationItemUnlocked(CustomizationID id)
        {
            return economyModel.IsCustomizationItemUnlocked(id);
        }
        
        private void ActivateCustomizationItem(CustomizationID customizationID)
        {
            // Subscriber exceptions are logged here instead of propagating back into the signal's
            // dispatch.
            try
            {
                OnCustomizationItemActivated.Dispatch(customizationID);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
