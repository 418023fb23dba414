/*
 * A config asset that lists the customization items counted as blocked, reusing the ItemBonusData
 * entry type. IsBlocked tests whether an ID appears in that list.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.BlockedItems.Api
{
	[CreateAssetMenu(fileName = "BlockedItemsConfig", menuName = "CalsaLio/Economy/BlockedItemsConfig")]
	public class BlockedItemsConfig : AbstractConfig
	{
		// FIELDS

		[SerializeField] private List<ItemBonusData> blockedItems;

		//PROPERTIES

		public List<ItemBonusData> BlockedItems
		{
			get { return blockedItems; }
			private set { blockedItems = value; }
		}

		// METHODS

		public bool IsBlocked(CustomizationID id)
		{
			// Matches entries with Equals on customizationID by scanning the whole list; an empty
			// list returns false.
			return BlockedItems.Any(p => p.customizationID.Equals(id));
		}
	}
}
