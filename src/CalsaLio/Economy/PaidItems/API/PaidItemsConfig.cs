/*
 * Config asset, creatable from the Unity asset menu, that lists the customization items sold as
 * store products.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.PaidItems.API
{
	[CreateAssetMenu(
		fileName = "PaidItemsConfig",
		menuName = "CalsaLio/Economy/PaidItemsConfig")]
	public class PaidItemsConfig : AbstractConfig
	{
		public List<PaidItemConfigData> Items => items;
		
		[SerializeField]
		private List<PaidItemConfigData> items;
	}
}
