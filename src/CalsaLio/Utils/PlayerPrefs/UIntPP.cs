/*
 * Exposes a uint preference through CustomPP; HPlayerPrefs keeps it as a decimal string and
 * returns the default if parsing fails.
 */
using UnityEngine;

namespace CalsaLio.Utils.PlayerPrefs {
	public class UIntPP : CustomPP<uint> {

		public UIntPP(string key, uint defaultValue = 0) : base(key, defaultValue) {
		}

		protected override void SetValue(uint value) => HPlayerPrefs.SetUInt(key, value);

		protected override uint GetValue() => HPlayerPrefs.GetUInt(key, defaultValue);

	}
}
