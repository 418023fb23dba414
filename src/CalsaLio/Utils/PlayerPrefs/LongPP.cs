/*
 * Exposes a long preference through CustomPP; HPlayerPrefs keeps it as a decimal string, so
 * unparsable text reads as the default.
 */
using UnityEngine;

namespace CalsaLio.Utils.PlayerPrefs {
	public class LongPP : CustomPP<long> {

		public LongPP(string key, long defaultValue = 0) : base(key, defaultValue) {
		}

		protected override void SetValue(long value) => HPlayerPrefs.SetLong(key, value);

		protected override long GetValue() => HPlayerPrefs.GetLong(key, defaultValue);

	}
}
