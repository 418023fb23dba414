/*
 * Answers whether a customization item is blocked, loading BlockedItemsConfig from the config
 * service the first time it is needed.
 */
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.BlockedItems.Api;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy.BlockedItems.Implementation
{
	[UsedImplicitly]
	public class BlockedItemsModel : IBlockedItemsModel
	{
		// DEPENDENCIES

		[Inject] private IConfigService configService;

		// FIELDS

		private BlockedItemsConfig config;

		// PROPERTIES

		private BlockedItemsConfig Config
		{
			get
			{
				// The config is cached after the first non-null load.
				if (config == null)
				{
					config = configService.GetConfig<BlockedItemsConfig>();
				}
				return config;
			}
		}

		// METHODS

		public bool IsItemBlocked(CustomizationID id)
		{
			// When no config is available, no item counts as blocked.
			return Config != null && Config.IsBlocked(id);
		}
	}
}
