using System;
using UnityEngine;

namespace CalsaLio.Utils
{
	/// <summary>
	/// Provides different methods to do conversions and get values regarding the display of the device
	/// </summary>
	public static class DisplayUtils
	{
		/// <summary>
		/// Gets the Dp to PX scale factor
		/// </summary>
		public static float DpToPxScaleFactor
		{
			get
			{
				float scaleFactor = 1;

				// Platform is fixed to Android, so the Android branch always runs; 160 dpi is the
				// baseline, e.g. 480 dpi gives 3.0.
				if (ApplicationUtil.Platform == RuntimePlatform.Android)
					//rounding to one decimal to prevent the 0.9999999999999999 result found in some devices
					scaleFactor = (float) Math.Round(Screen.dpi/160, 1);
				else if (Application.platform == RuntimePlatform.IPhonePlayer)
					//rounding because mobile devices can only have scale factors 1, 2, 3, (...)
					scaleFactor = Mathf.RoundToInt(Screen.dpi/160);

				return scaleFactor;
			}
		}
	}
}
