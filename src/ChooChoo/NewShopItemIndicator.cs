/*
 * Shows or hides the shared new-shop-item notification icon based on the saved newAward flag. On
 * Start, if the flag is missing or false, the icon is hidden and nothing is subscribed. Otherwise
 * the icon is shown; activating a customization item through HApi clears the flag and hides the
 * icon, and game start hides it without clearing the flag. Both showing and hiding depend on
 * NewShopItemNotification having stored its object in Awake.
 */
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;

namespace ChooChoo
{
    public class NewShopItemIndicator : MonoBehaviour
    {
        private void Start()
        {
            if (CalsaLio.Utils.PlayerPrefs.HPlayerPrefs.HasKey("newAward"))
            {
                var isNew = CalsaLio.Utils.PlayerPrefs.HPlayerPrefs.GetBool("newAward", false);
                if (!isNew)
                {
                    DisableItself();
                    return;
                }
                else
                {
                    EnableItself();
                }
            }
            else
            {
                DisableItself();
                return;
            }

            if (GameController.Instance.UseHApi)
            {
                HApi.Economy.OnCustomizationItemActivated += OnItemActivated;
            }

            GameController.Instance.OnGameStart += DisableItself;
        }

        private void OnItemActivated(CustomizationID id)
        {
            CalsaLio.Utils.PlayerPrefs.HPlayerPrefs.SetBool("newAward", false);
            DisableItself();
        }

        private void EnableItself()
        {
            // If no notification object has registered itself, the call only logs.
            if (NewShopItemNotification.ItemNotification == null)
            {
                Debug.Log("NewItemNotification is null");
                return;
            }

            NewShopItemNotification.ItemNotification.SetActive(true);
            Debug.Log("Notification icon enabled");
        }

        private void DisableItself()
        {
            if (NewShopItemNotification.ItemNotification == null)
            {
                Debug.Log("NewItemNotification is null");
               return;
            }
            NewShopItemNotification.ItemNotification.SetActive(false);
            Debug.Log("Notification icon disabled");
        }

        private void DisableItself(CustomizationID id)
        {
            DisableItself();
        }

        void OnDestroy()
        {
            // Any exception from unsubscribing during teardown is swallowed.
            try
            {
                HApi.Economy.OnCustomizationItemActivated -= OnItemActivated;
            }
            catch { }
        }
    }
}
