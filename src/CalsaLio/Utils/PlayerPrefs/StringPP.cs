/*
 * Exposes a string preference through CustomPP and HPlayerPrefs; the default is null unless one is
 * given.
 */
using UnityEngine;

namespace CalsaLio.Utils.PlayerPrefs {
	public class StringPP : CustomPP<string> {

		public StringPP(string key, string defaultValue = null) : base(key, defaultValue) {
		}

		protected override void SetValue(string value) => HPlayerPrefs.SetString(key, value);

		protected override string GetValue() => HPlayerPrefs.GetString(key, defaultValue);

	}
}
