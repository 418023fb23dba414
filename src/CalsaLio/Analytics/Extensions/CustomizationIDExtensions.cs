/*
 * Formats a customization ID for analytics as its category ID, a dot, then its item ID.
 */
using CalsaLio.API;

namespace CalsaLio.Analytics.Extensions
{
	public static class CustomizationIDExtensions
	{
		#region PUBLIC METHODS

		public static string ToAnalytics( this CustomizationID customizationID )
		{
			return customizationID.categoryID + "." + customizationID.itemID;
		}

		#endregion
	}
}
