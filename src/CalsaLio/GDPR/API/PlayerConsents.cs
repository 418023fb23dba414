/*
 * Keeps two consent flags in HPlayerPrefs under fixed keys. The GDPR flag can only be stored as
 * true, while the ads flag can be stored as either value. The Has methods tell a key that was
 * never written apart from a stored false; the Get methods cannot, since both cases return false.
 */
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.GDPR.API
{
	public static class PlayerConsents
	{
		private const string GDPR_CONSENT = "CalsaLio.Privacy.GDPRConsent";
		private const string ADS_CONSENT = "CalsaLio.Privacy.AdsConsent";
		
		public static bool HasGDPRConsentSet()
		{
			return HPlayerPrefs.HasKey(GDPR_CONSENT);
		}
		
		public static bool GetGDPRConsent()
		{
			return HPlayerPrefs.GetBool(GDPR_CONSENT, false);
		}
		
		public static void SetGDPRConsent()
		{
			HPlayerPrefs.SetBool(GDPR_CONSENT, true);
		}
		
		public static bool HasAdsConsentSet()
		{
			return HPlayerPrefs.HasKey(ADS_CONSENT);
		}
		
		public static bool GetAdsConsent()
		{
			return HPlayerPrefs.GetBool(ADS_CONSENT, false);
		}

		public static void SetAdsConsent(bool consent)
		{
			HPlayerPrefs.SetBool(ADS_CONSENT, consent);
		}
	}
}
