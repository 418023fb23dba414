/*
 * Exposes an int preference through CustomPP, read and written with HPlayerPrefs using the given
 * default.
 */
using UnityEngine;

namespace CalsaLio.Utils.PlayerPrefs {
	public class IntPP : CustomPP<int> {

		public IntPP(string key, int defaultValue = 0) : base(key, defaultValue) {
		}

		protected override void SetValue(int value) => HPlayerPrefs.SetInt(key, value);

		protected override int GetValue() => HPlayerPrefs.GetInt(key, defaultValue);

	}
}
