using UnityEngine;

namespace CalsaLio.Utils.PlayerPrefs
{
	/// <summary>
	/// Saved setting of any serializable type, kept as JSON text under its key; subclasses for
	/// plain values override GetValue and SetValue with the matching HPlayerPrefs calls. The default
	/// is returned whenever the key is absent.
	/// </summary>
	public class CustomPP<T>
	{
		protected readonly string key;
		protected readonly T defaultValue;

		public CustomPP(string key, T defaultValue = default)
		{
			this.key = key;
			this.defaultValue = defaultValue;
		}

		/// <summary>
		/// Each read goes to PlayerPrefs, so a reference-type value read twice gives two copies:
		/// change the copy and assign it back to save it.
		/// </summary>
		public T Value
		{
			get => GetValue();
			set => SetValue(value);
		}

		public static implicit operator T(CustomPP<T> pref) => pref.Value;

		protected virtual T GetValue()
		{
			if (!HPlayerPrefs.HasKey(key))
			{
				return defaultValue;
			}

			var json = HPlayerPrefs.GetString(key);
			if (string.IsNullOrEmpty(json))
			{
				return defaultValue;
			}

			try
			{
				return JsonUtility.FromJson<T>(json);
			}
			catch (System.ArgumentException exc)
			{
				// Text that no longer parses (e.g. after a type change) reads as the default.
				Debug.LogWarningFormat("Saved value of {0} is unreadable, using the default: {1}", key, exc.Message);
				return defaultValue;
			}
		}

		protected virtual void SetValue(T value) => HPlayerPrefs.SetString(key, JsonUtility.ToJson(value));
	}
}
