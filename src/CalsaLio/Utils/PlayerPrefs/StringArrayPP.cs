/*
 * Keeps a string array in one string preference by joining the elements with a separator on write
 * and splitting on that separator when read.
 */
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Utils.PlayerPrefs {
	public class StringArrayPP {
		private readonly StringPP pref;
		private readonly char separator;

		public StringArrayPP(string key, char separator) {
			pref = new StringPP(key);
			this.separator = separator;
		}

		public string[] Value {
			// A null or empty stored string gives null rather than an empty array, so callers must
			// check for null.
			get => pref.Value.IsNullOrEmpty() ? null : pref.Value.Split(separator);
			set {
				if (value != null) {
					pref.Value = string.Join(separator.ToString(), value);
				}
				else {
					Clear();
				}
			}
		}

		/// <summary>
		/// When nothing is stored the element is written alone, so the first element doesn't get a
		/// leading empty entry.
		/// </summary>
		public void Add(string newElement) =>
			pref.Value = pref.Value.IsNullOrEmpty() ? newElement : pref.Value + separator + newElement;

		/// <summary>
		/// Matching is exact and case-sensitive against the split elements.
		/// </summary>
		public void AddUnique(string value) {
			if (!HasElement(value)) {
				Add(value);
			}
		}

		private bool HasElement(string element) {
			var elements = Value;
			if (elements == null) {
				return false;
			}

			foreach (var v in elements) {
				if (v == element) {
					return true;
				}
			}

			return false;
		}

		public void Clear() => pref.Value = string.Empty;
	}
}
