/*
 * Tracks the player's soft currency balance and which customization items are unlocked and active
 * in each category. It persists both through HPlayerPrefs: the balance as an int and the item
 * state as JSON. Init must run first; it loads the economy and asset configs, restores the save,
 * then unlocks and activates each category's default item where none is active. Activating a
 * locked item tries to buy it with soft currency, and the buy check defers to the blocked, bonus,
 * paid and ad item models. Each change to the balance, to unlocks or to the active item is
 * announced through its injected signal.
 */
using CalsaLio.Config;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.API;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.API;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Economy
{
	[UsedImplicitly]
	public class EconomyModel : IEconomyModel
	{
		[Inject]
		private IConfigService config;

		[Inject]
		private IBonusesModel bonusesModel;

		[Inject]
		private IBlockedItemsModel blockedItemsModel;

		[Inject]
		private IPaidItemsModel paidItemsModel;

		[Inject]
		private IAdItemsModel adItemsModel;

		[Inject]
		public OnSoftCurrencySignal OnSoftCurrency { get; private set; }

		[Inject]
		public OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; private set; }

		[Inject]
		public OnCustomizationActivatedSignal OnCustomizationActivated { get; private set; }

		[Inject]
		public OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; private set; }

		public int SoftCurrency
		{
			get => HPlayerPrefs.GetInt(SOFT_CURRENCY_KEY, 0);
			set
			{
				// The old balance is read before writing so the signal carries the change: storing
				// 70 over 100 sends amount 70 and delta -30. Every assignment dispatches, even one
				// that leaves the balance unchanged (delta 0).
				int delta = value - SoftCurrency;
				HPlayerPrefs.SetInt(SOFT_CURRENCY_KEY, value);
				OnSoftCurrency.Dispatch(new SoftCurrencyUpdateData()
				{
					amount = value,
					delta = delta
				});
			}
		}

		/// <summary>
		/// Falls back to the high-res sprite when the normal one is unset; SoftCurrencyHighResIcon
		/// below does the reverse.
		/// </summary>
		public Sprite SoftCurrencyIcon =>
			economyAssetsConfig == null
				? null
				: economyAssetsConfig.softCurrencyIcon != null
					? economyAssetsConfig.softCurrencyIcon
					: economyAssetsConfig.softCurrencyHighResIcon;

		public Sprite SoftCurrencyHighResIcon =>
			economyAssetsConfig == null
				? null
				: economyAssetsConfig.softCurrencyHighResIcon != null
					? economyAssetsConfig.softCurrencyHighResIcon
					: economyAssetsConfig.softCurrencyIcon;

		private CustomizationItemsSave CustomizationSave { get; set; }

		private const string SOFT_CURRENCY_KEY = "CalsaLio.Game.SoftCurrency";
		private const string CUSTOMIZATION_ITEMS_SAVE_KEY = "CalsaLio.Game.CustomizationItems";

		private EconomyConfig economyConfig;
		private EconomyAssetsConfig economyAssetsConfig;

		public void Init()
		{
			Debug.Log("[Economy] Initializing...");
			economyConfig = config.GetConfig<EconomyConfig>();
			economyAssetsConfig = config.GetConfig<EconomyAssetsConfig>();
			// The save must be restored before the default pass, because that pass reads active
			// items from it.
			InitializeSave();
			TryInitializeDefaultItems();
		}

		private void InitializeSave()
		{
			if (HPlayerPrefs.HasKey(CUSTOMIZATION_ITEMS_SAVE_KEY))
			{
				string jsonPreferences = HPlayerPrefs.GetString(CUSTOMIZATION_ITEMS_SAVE_KEY, string.Empty);
				CustomizationSave = JsonUtility.FromJson<CustomizationItemsSave>(jsonPreferences);
			}
			else
			{
				CustomizationSave = new CustomizationItemsSave();
			}
		}

		private void TryInitializeDefaultItems()
		{
			if (economyConfig == null)
			{
				return;
			}

			List<CustomizationCategoryData> itemCategories = economyConfig.itemCategories;
			foreach (CustomizationCategoryData category in itemCategories)
			{
				string activeItemId = GetActiveCustomizationItemID(category.id);
				// Only categories with no active item get their default, so an item the player
				// already chose is not replaced.
				if (string.IsNullOrEmpty(activeItemId))
				{
					CustomizationItemData defaultItem = category.items[category.defaultItemIndex];
					CustomizationID defaultItemId = new CustomizationID(category.id, defaultItem.id);
					
					// Unlocking first lets TrySetActiveCustomizationItem pass its unlocked check,
					// so it activates without going through TryBuyItem and no currency is spent.
					UnlockCustomizationItem(defaultItemId);
					TrySetActiveCustomizationItem(defaultItemId);
				}
			}
		}

		public bool HasCustomizationItems()
		{
			// True when at least one category has an item; false when there is no config.
			return economyConfig != null && economyConfig.itemCategories.Any(q => q.items.Count > 0);
		}

		public bool TrySetActiveCustomizationItem(CustomizationID id)
		{
			// A locked item is bought on the spot if it is affordable; when it is not, TryBuyItem
			// dispatches the unlock-failed signal and nothing is activated.
			if (IsCustomizationItemUnlocked(id) || TryBuyItem(id))
			{
				CustomizationSave.SetActiveItem(id);
				SaveMyCustomizationItems();
				OnCustomizationActivated.Dispatch(id);
				return true;
			}

			return false;
		}

		public CustomizationItemData GetCustomizationItem(CustomizationID id)
		{
			return economyConfig == null
				? null
				: economyConfig.GetItemData(id);
		}

		public Sprite GetCustomizationIcon(CustomizationID id)
		{
			if (economyAssetsConfig == null)
			{
				return null;
			}

			CustomizationItemAssetsData result =
				economyAssetsConfig.itemsIcons.FirstOrDefault(q => q.id.Equals(id));
			return result != null ? result.icon : null;
		}

		public string GetActiveCustomizationItemID(string category)
		{
			CustomizationID activeItemId = CustomizationSave.GetActiveItem(category);
			// Returns an empty string, not null, when the category has no active item.
			return activeItemId != null ? activeItemId.itemID : string.Empty;
		}

		private bool TryBuyItem(CustomizationID id)
		{
			if (CanBuyItem(id))
			{
				// The unlock dispatches its signal and saves before the balance drops, so
				// listeners see the unlock first. A zero-price item still assigns SoftCurrency and
				// dispatches a delta of 0.
				UnlockCustomizationItem(id);

				CustomizationItemData itemData = economyConfig.GetItemData(id);
				SoftCurrency -= itemData.price;
				return true;
			}

			OnCustomizationUnlockFailed.Dispatch(id);
			return false;
		}

		public bool CanBuyAnyItem()
		{
			foreach (CustomizationCategoryData category in economyConfig.itemCategories)
			{
				foreach (CustomizationItemData itemData in category.items)
				{
					CustomizationID itemId = new CustomizationID(category.id, itemData.id);
					// Owned items are skipped, and the first locked item that passes CanBuyItem
					// ends the scan.
					if (!IsCustomizationItemUnlocked(itemId) && CanBuyItem(itemId))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Blocked, bonus, paid and ad items can never be bought for soft currency; a price of zero
		/// passes regardless of balance.
		/// </summary>
		private bool CanBuyItem(CustomizationID id)
		{
			if (economyConfig == null)
			{
				return false;
			}
			
			CustomizationItemData itemData = economyConfig.GetItemData(id);
			if (itemData == null)
			{
				return false;
			}

			if (blockedItemsModel.IsItemBlocked(id) || bonusesModel.IsBonusItem(id) || paidItemsModel.IsPaidItem(id)
			    || adItemsModel.IsAdItem(id))
			{
				return false;
			}
			
			int itemPrice = itemData.price;
			// With a price of 50, a balance of 30 fails; a balance of 50 passes and leaves 0 after
			// TryBuyItem.
			if (itemPrice == 0 || SoftCurrency >= itemPrice)
			{
				return true;
			}

			return false;
		}

		public void UnlockCustomizationItem(CustomizationID id)
		{
			// An ID that is already unlocked is ignored: no signal is sent and nothing is saved.
			if (!CustomizationSave.HasItemUnlocked(id))
			{
				CustomizationSave.SetItemUnlocked(id);
				OnCustomizationUnlocked.Dispatch(id);

				SaveMyCustomizationItems();
			}
		}

		public bool IsCustomizationItemUnlocked(CustomizationID id)
		{
			return CustomizationSave.HasItemUnlocked(id);
		}

		private void SaveMyCustomizationItems()
		{
			HPlayerPrefs.SetString(CUSTOMIZATION_ITEMS_SAVE_KEY, JsonUtility.ToJson(CustomizationSave));
		}

		public void UnlockFreeItems()
		{
			List<CustomizationCategoryData> itemCategories = economyConfig.itemCategories;
			foreach (CustomizationCategoryData category in itemCategories)
			{
				foreach (CustomizationItemData itemData in category.items)
				{
					CustomizationID itemId = new CustomizationID(category.id, itemData.id);
					// Unlocks without activating or charging; each newly unlocked item saves and
					// signals on its own.
					if (IsFreeItem(itemId, itemData))
					{
						UnlockCustomizationItem(itemId);
					}
				}
			}
		}

		private bool IsFreeItem(CustomizationID id, CustomizationItemData item)
		{
			// Needs a price of 0 and everything CanBuyItem checks, so blocked, bonus, paid and ad
			// items stay locked even at price 0.
			return item.price == 0 && !paidItemsModel.IsPaidItem(id) && CanBuyItem(id);
		}
	}
}
