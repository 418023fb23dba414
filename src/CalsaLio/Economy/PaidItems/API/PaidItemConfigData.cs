/*
 * Serializable pairing of a customization ID with a store product ID. Properties expose both
 * read-only, while the private fields stay editable by Unity serialization.
 */
using System;
using CalsaLio.API;
using UnityEngine;

namespace CalsaLio.Economy.PaidItems.API
{
	[Serializable]
	public class PaidItemConfigData
	{
		public CustomizationID CustomizationId => customizationId;
		public string ProductId => productId;

		[SerializeField]
		private CustomizationID customizationId;

		[SerializeField]
		private string productId;

		public PaidItemConfigData(CustomizationID customizationId, string productId)
		{
			this.customizationId = customizationId;
			this.productId = productId;
		}
	}
}
