/*
 * Wraps Unity's PlayerPrefs with typed getters and setters. Each setter and delete writes the
 * change and, outside the Editor, calls PlayerPrefs.Save at once so it reaches disk. Bools are
 * stored as the int 1 or 0. uint and long are not stored natively, so they are kept as decimal
 * strings and parsed on read. A missing key or text that won't parse gives the caller's default.
 */
using UnityEngine;

namespace CalsaLio.Utils.PlayerPrefs {
	public static class HPlayerPrefs {
		public static bool HasKey(string key) => UnityEngine.PlayerPrefs.HasKey(key);

		/// <summary>
		/// Any positive stored int reads as true; zero and negative values read as false.
		/// </summary>
		public static bool GetBool(string key, bool defaultValue = false) =>
			UnityEngine.PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) > 0;

		public static void SetBool(string key, bool value) {
			UnityEngine.PlayerPrefs.SetInt(key, value ? 1 : 0);
			// In the Editor the explicit save is skipped, and values are left for Unity to save
			// itself.
			if (!UnityEngine.Application.isEditor) {
				UnityEngine.PlayerPrefs.Save();
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => UnityEngine.PlayerPrefs.GetInt(key, defaultValue);

		public static void SetInt(string key, int value) {
			UnityEngine.PlayerPrefs.SetInt(key, value);
			if (!UnityEngine.Application.isEditor) {
				UnityEngine.PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Stored text that uint.TryParse rejects, such as "-5" or a number above uint.MaxValue,
		/// returns defaultValue instead of throwing.
		/// </summary>
		public static uint GetUInt(string key, uint defaultValue = 0) {
			if (HasKey(key)) {
				var stringValue = UnityEngine.PlayerPrefs.GetString(key);
				if (uint.TryParse(stringValue, out var uintVal)) {
					return uintVal;
				}
			}

			return defaultValue;
		}

		public static void SetUInt(string key, uint value) {
			// Format "0" writes plain digits with no group separators, e.g. 4000000000 becomes
			// "4000000000", which GetUInt parses back.
			UnityEngine.PlayerPrefs.SetString(key, value.ToString("0"));
			if (!UnityEngine.Application.isEditor) {
				UnityEngine.PlayerPrefs.Save();
			}
		}

		public static long GetLong(string key, long defaultValue = 0) {
			if (HasKey(key)) {
				var stringValue = UnityEngine.PlayerPrefs.GetString(key);
				if (long.TryParse(stringValue, out var longVal)) {
					return longVal;
				}
			}

			return defaultValue;
		}

		public static void SetLong(string key, long value) {
			UnityEngine.PlayerPrefs.SetString(key, value.ToString("0"));
			if (!UnityEngine.Application.isEditor) {
				UnityEngine.PlayerPrefs.Save();
			}
		}

		public static float GetFloat(string key, float defaultValue = 0.0f) =>
			UnityEngine.PlayerPrefs.GetFloat(key, defaultValue);

		public static void SetFloat(string key, float value) {
			UnityEngine.PlayerPrefs.SetFloat(key, value);
			if (!UnityEngine.Application.isEditor) {
				UnityEngine.PlayerPrefs.Save();
			}
		}

		public static string GetString(string key, string defaultValue = "") =>
			UnityEngine.PlayerPrefs.GetString(key, defaultValue);

		public static void SetString(string key, string value) {
			UnityEngine.PlayerPrefs.SetString(key, value);
			if (!UnityEngine.Application.isEditor) {
				UnityEngine.PlayerPrefs.Save();
			}
		}

		public static void DeleteKey(string key) {
			UnityEngine.PlayerPrefs.DeleteKey(key);
			if (!UnityEngine.Application.isEditor) {
				UnityEngine.PlayerPrefs.Save();
			}
		}
		
		public static void DeleteAll() {
			UnityEngine.PlayerPrefs.DeleteAll();
			if (!UnityEngine.Application.isEditor) {
				UnityEngine.PlayerPrefs.Save();
			}
		}
	}
}
