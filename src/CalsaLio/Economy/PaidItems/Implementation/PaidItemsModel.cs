/*
 * Decides whether a customization item is sold for real money. It matches the item against
 * PaidItemsConfig and then confirms that its product exists in ProductsConfig. Both configs come
 * from the config service on first use and are cached. Lookups in either direction scan the item
 * list and return the first match, or null.
 */
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Purchases.Implementation;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy.PaidItems.Implementation
{
	[UsedImplicitly]
	public class PaidItemsModel : IPaidItemsModel
	{
		[Inject]
		private IConfigService configService;

		private PaidItemsConfig paidItemsConfig;
		private ProductsConfig productsConfig;

		private PaidItemsConfig PaidItemsConfig
		{
			get
			{
				// Fetched on first access rather than at injection, and fetched again as long as
				// the service keeps returning null.
				if (paidItemsConfig == null)
				{
					paidItemsConfig = configService.GetConfig<PaidItemsConfig>();
				}

				return paidItemsConfig;
			}
		}

		private ProductsConfig ProductsConfig
		{
			get
			{
				if (productsConfig == null)
				{
					productsConfig = configService.GetConfig<ProductsConfig>();
				}

				return productsConfig;
			}
		}

		public bool IsPaidItem(CustomizationID id)
		{
			string productId = GetProductId(id);
			
			// A listed item counts as paid only if its product also resolves in ProductsConfig. A
			// listed item whose product is missing logs an error and is reported as not paid.
			ProductInfo productInfo = null;
			if(productId != null)
			{
				productInfo = ProductsConfig.GetProductInfo(productId);
				if(productInfo == null)
				{
					Debug.LogErrorFormat("[PaidItemsModel] {0} is set in PaidItemsConfig, but productId:{1} is missing in ProductsConfig", id, productId);
				}
			}

			return productId != null && productInfo != null;
		}

		public string GetProductId(CustomizationID id)
		{
			PaidItemConfigData paidItemConfigData = PaidItemsConfig.Items.FirstOrDefault(p => p.CustomizationId.Equals(id));
			return paidItemConfigData != null ? paidItemConfigData.ProductId : null;
		}

		public CustomizationID GetCustomizationId(string productId)
		{
			PaidItemConfigData paidItemConfigData = PaidItemsConfig.Items.FirstOrDefault(p => p.ProductId.Equals(productId));
			return paidItemConfigData != null ? paidItemConfigData.CustomizationId : null;
		}
	}
}
