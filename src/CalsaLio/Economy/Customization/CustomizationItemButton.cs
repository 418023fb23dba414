/*
 * Customization item button that holds its category and item id, its current state and three
 * visual parts it keeps in step. Initialize builds the id and raises OnInitialization, which is
 * where its mediator does the setup. After that the mediator drives it through SetupState,
 * SetCurrentlyActive, SetOwned and the price setters. Every state change goes through SetState to
 * the border, background and bottom bar.
 */
using CalsaLio.API;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemButton : HButton
    {
        public CustomizationID ID { get; private set; }
        
        [SerializeField] private CustomizationItemBorder border;
        [SerializeField] private CustomizationItemBackground background;
        [SerializeField] private CustomizationItemBottomBar bottomBar;
        [SerializeField] private Image itemIcon;
        [SerializeField] private Image itemIconShadow;
        public event UnityAction<CustomizationID> OnInitialization;

        private CustomizationButtonState state;

        public void Initialize(string categoryID, string itemID)
        {
            ID = new CustomizationID
            {
                categoryID = categoryID,
                itemID = itemID,
            };
            
            // Handlers attached after this call miss it, so the id-based setup only happens for
            // listeners subscribed before Initialize.
            OnInitialization.Dispatch(ID);
        }

        public void SetupState(Sprite icon, CustomizationButtonState state)
        {
            itemIcon.sprite = icon;
            itemIconShadow.sprite = icon;
            
            SetState(state);
        }

        /// <summary>
        /// Turning active off only demotes a Selected button to Owned. A button in any other state,
        /// such as Blocked, keeps that state.
        /// </summary>
        public void SetCurrentlyActive(bool isActive)
        {
            if (isActive)
            {
                SetState(CustomizationButtonState.Selected);
            }
            else
            {
                if (state == CustomizationButtonState.Selected)
                {
                    SetState(CustomizationButtonState.Owned);
                }
            }
        }

        private void SetState(CustomizationButtonState newState)
        {
            // SetCurrentlyActive compares against the stored state, so it is written before the
            // parts are updated.
            state = newState;
            border.SetState(state);
            background.SetState(state);
            bottomBar.SetState(state);
        }
        
        public void SetOwned()
        {
            SetState(CustomizationButtonState.Owned);
        }
        
        public void SetSoftCurrencyPrice(int price)
        {
            bottomBar.SetSoftCurrencyPrice(price);
        }
        
        public void SetRealCurrencyPrice(string localizedPrice)
        {
            bottomBar.SetRealCurrencyPrice(localizedPrice);
        }
        
        public void SetAdsCount(int current, int max)
        {
            bottomBar.SetAdsCount(current, max);
        }
    }

}
